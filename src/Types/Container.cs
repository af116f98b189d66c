using SymeRo.AutoMAG.API.Types;
using SymeRo.AutoMAG.API.Types.Structure;
using SymeRo.AutoMAG.API.Types.Transport;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SymeRo.AutoMAG.API.Attributes;
using System.Runtime.Serialization;
using System.Diagnostics;
using SymeRo.AutoMAG.API.Enums;

namespace SymeRo.AutoMAG.API.Types
{
    /// <summary>
    /// Structure for containers in bins.
    /// </summary>
    [DataContract, DebuggerDisplay("Position: {Position}; Container: {Id}; Code: {Code};")]
    public class Container : ICloneable<Container>
    {
        /// <summary>
        /// Marker Id that pads a bin up to its depth so that no storage can happen at that end.
        /// Blockers are excluded from first/last lookups and from mixed checks.
        /// </summary>
        public static readonly String BLOCKER = "$BLOCKER$";

        /// <summary>
        /// New container.
        /// </summary>
        /// <param name="rc"></param>
        public Container(RackContent rc)
        {
            // Copies the rack content fields; an unset Position becomes -1.
            Id = rc.Id;
            Code = rc.Code;
            Data = rc.Data;
            Description = rc.Description;
            Position = rc.Position ?? -1;
            Type = rc.Type;
        }

        /// <summary>
        /// New container..
        /// </summary>
        /// <param name="c"></param>
        public Container(Types.Transport.Container c)
        {
            // Copies the transport container's fields one to one, including its Position.
            Id = c.Id;
            Code = c.Code;
            Data = c.Data;
            Description = c.Description;
            Position = c.Position;
            Type = c.Type;
        }

        /// <summary>
        /// Implicit conversion.
        /// </summary>
        /// <param name="c"></param>
        public static implicit operator Types.Transport.Container(Container c)
            => c == null ? null : new Types.Transport.Container(c);

        /// <summary>
        /// Implicit conversion.
        /// </summary>
        /// <param name="c"></param>
        public static implicit operator Container(Types.Transport.Container c)
            => c == null ? null : new Container(c);

        /// <summary>
        /// Strongly typed clone.
        /// </summary>
        /// <returns></returns>
        public Container CloneTyped() => (this as ICloneable).Clone() as Container;

        #region ICloneable implementations
        /// <summary>
        /// Member-wise copy; every instance field is a string or an int, and strings are immutable,
        /// so changing the copy never affects the original.
        /// </summary>
        object ICloneable.Clone() => this.MemberwiseClone();
        #endregion ICloneable implementations

        /// <summary>
        /// Parameterless constructor, used by BinState for the blocker entries it creates.
        /// </summary>
        public Container()
        {

        }

        /// <summary>
        /// Container (pallet) ID
        /// </summary>
        [JsonMember(Name = "i")]
        [DataMember]
        public String Id { get; set; }

        /// <summary>
        /// Container position on bin
        /// </summary>
        [JsonMember(Name = "p")]
        [DataMember]
        public Int32 Position { get; set; }

        /// <summary>
        /// Product (material) code
        /// </summary>
        [JsonMember(Name = "b")]
        [DataMember]
        public String Code { get; set; }

        /// <summary>
        /// External optional description
        /// </summary>
        [JsonMember(Name = "d")]
        [DataMember]
        public String Description { get; set; }

        /// <summary>
        /// Optional data related to the container.
        /// Made available for use in external systems, not directly used by Renmedor device
        /// </summary>
        [JsonMember(Name = "v")]
        [DataMember]
        public String Data { get; set; }

        [JsonMember(Name = "t")]
        [DataMember]
        public String Type { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            // Shows only Id and Code.
            return string.Format("ID: {0}; Code: {1}", this.Id, this.Code);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The runtime types must match exactly, so a derived instance never equals a base one.
            if (obj.GetType() != this.GetType()) return false;

            return Equals((Container)obj);
        }

        /// <inheritdoc />
        protected virtual bool Equals(Container other)
        {
            // Position is not compared, so the same container at two different slots is equal;
            // static string.Equals treats two null fields as equal.
            return
                string.Equals(Id, other.Id) &&
                string.Equals(Code, other.Code) &&
                string.Equals(Description, other.Description) &&
                string.Equals(Data, other.Data) &&
                string.Equals(Type, other.Type);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            unchecked
            {
                // Each step multiplies by 397 and XORs in the next field, with null fields as 0;
                // unchecked makes the product wrap on overflow instead of throwing.
                var hashCode = (this.Id != null ? this.Id.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.Code != null ? this.Code.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.Description != null ? this.Description.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.Data != null ? this.Data.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.Type != null ? this.Type.GetHashCode() : 0);
                return hashCode;
            }
        }
    }
}
