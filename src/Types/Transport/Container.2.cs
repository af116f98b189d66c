using System;
using System.Runtime.Serialization;

namespace SymeRo.AutoMAG.API.Types.Transport
{
    /// <summary>
    /// Stret container
    /// </summary>
    [DataContract]
    [System.Diagnostics.DebuggerDisplay("Position: {Position}; Container: {Id}; Code: {Code};")]
    public class Container : System.ICloneable
    {
        /// <summary>
        /// Wire-format twin of Types.Container. It has no blocker marker, and equality is by
        /// reference.
        /// </summary>
        public Container() { }
        public Container(RackContent rc)
        {
            Id = rc.Id;
            Code = rc.Code;
            Data = rc.Data;
            Description = rc.Description;
            // A missing position becomes -1, matching Types.Container.
            Position = rc.Position ?? -1;
            Type = rc.Type;
        }

        /// <summary>
        /// Copies every field. Passing null throws.
        /// </summary>
        public Container(Types.Container c)
        {
            Id = c.Id;
            Code = c.Code;
            Data = c.Data;
            Description = c.Description;
            Position = c.Position;
            Type = c.Type;
        }

        /// <summary>
        /// Container ID
        /// </summary>
        [DataMember]
        public String Id { get; set; }

        /// <summary>
        /// Position of container on bin
        /// </summary>
        [DataMember]
        public Int32 Position { get; set; }

        /// <summary>
        /// Container assigned code (item code)
        /// </summary>
        [DataMember]
        public String Code { get; set; }


        /// <summary>
        /// External optional description
        /// </summary>
        [DataMember]
        public String Description { get; set; }

        /// <summary>
        /// Optional data related to the container.
        /// Made available for use in external systems, not directly used by Renmedor device
        /// </summary>
        [DataMember]
        public String Data { get; set; }

        [DataMember]
        public String Type { get; set; }

        /// <summary>
        /// The copy is shallow, and that is enough because all fields are strings or an int.
        /// </summary>
        public Object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Only Id and Code are shown. Description, Data and Type are left out.
        /// </summary>
        public override string ToString()
        {
            return $"ID: {Id}; Code: {Code}";
        }
    }
}
