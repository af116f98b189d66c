using System;
using System.Runtime.Serialization;
using SymeRo.AutoMAG.API.Attributes;

namespace SymeRo.AutoMAG.API.Types
{
    /// <summary>
    /// String container (pallet)
    /// </summary>
    [DataContract]
    [System.Diagnostics.DebuggerDisplay("Position: {Position}; Container: {Id}; Code: {Code};")]
    public class Container : Interfaces.ICloneable<Container>, System.ICloneable
    {
        /// <summary>
        /// Marker Id that pads a bin up to its depth so that no storage can happen at that end.
        /// Blockers are excluded from first/last lookups and from mixed checks.
        /// </summary>
        public static readonly String BLOCKER = "$BLOCKER$";

        public Container() { }
        public Container(RackContent rc)
        {
            Id = rc.Id;
            Code = rc.Code;
            Data = rc.Data;
            Description = rc.Description;
            // A missing position becomes -1, which is never a slot in a bin, because bin positions
            // start at 1.
            Position = rc.Position ?? -1;
            Type = rc.Type;
        }

        public Container(Transport.Container c)
        {
            Id = c.Id;
            Code = c.Code;
            Data = c.Data;
            Description = c.Description;
            Position = c.Position;
            Type = c.Type;
        }

        /// <summary>
        /// The conversions copy fields into a new object, so the converted container is never the
        /// same instance. Null stays null.
        /// </summary>
        public static implicit operator Transport.Container(Container c)
        {
            return c == null ? null : new Transport.Container(c);
        }
        public static implicit operator Container(Transport.Container c)
        {
            return c == null ? null : new Container(c);
        }

        object System.ICloneable.Clone()
        {
            // A shallow copy is enough because every field is a string or an int.
            return MemberwiseClone();
        }

        // method, because we can't change an automatic property to a function or similar required by the interface
        public Container CloneTyped() { return (this as System.ICloneable).Clone() as Container; }

        /// <summary>
        /// Container (pallet) ID
        /// </summary>
        [JsonMember(Name = "i")]
        public String Id { get; set; }

        /// <summary>
        /// Container position on bin
        /// </summary>
        [JsonMember(Name = "p")]
        public Int32 Position { get; set; }

        /// <summary>
        /// Product (material) code
        /// </summary>
        [JsonMember(Name = "b")]
        public String Code { get; set; }

        /// <summary>
        /// External optional description
        /// </summary>
        [JsonMember(Name = "d")]
        public String Description { get; set; }

        /// <summary>
        /// Optional data related to the container.
        /// Made available for use in external systems, not directly used by Renmedor device
        /// </summary>
        [JsonMember(Name = "v")]
        public String Data { get; set; }

        [JsonMember(Name = "t")]
        public String Type { get; set; }



        public override string ToString()
        {
            return $"ID: {Id}; Code: {Code}";
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((Container)obj);
        }
        protected virtual bool Equals(Container other)
        {
            // Position is left out of equality, so the same pallet at another slot compares equal.
            // GetHashCode does include Position, so equal objects can have different hashes.
            return Id == other.Id
                && Code == other.Code
                && Description == other.Description
                && Data == other.Data
                && Type == other.Type;
        }
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = (Id != null ? Id.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ Position.GetHashCode();
                hashCode = (hashCode * 397) ^ (Code != null ? Code.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Description != null ? Description.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Data != null ? Data.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Type != null ? Type.GetHashCode() : 0);
                return hashCode;
            }
        }
    }
}
