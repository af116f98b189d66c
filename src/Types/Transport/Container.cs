/*
 * Carries one container's identity and description while stock is moved. It can be built empty, or
 * copied from a RackContent or from the Types.Container of the parent namespace, and every
 * property is a data member.
 */
using System.Runtime.Serialization;

namespace SymeRo.AutoMAG.API.Types.Transport
{
    [DataContract]
    [System.Diagnostics.DebuggerDisplay("Position: {Position}; Container: {Id}; Code: {Code};")]
    public class Container : System.ICloneable
    {
        public Container()
        {
        }

        public Container(RackContent rc)
        {
            Id = rc.Id;
            Code = rc.Code;
            Data = rc.Data;
            Description = rc.Description;
            // A RackContent without a position gets -1 here.
            Position = rc.Position ?? -1;
            Type = rc.Type;
        }

        public Container(Types.Container c)
        {
            Id = c.Id;
            Code = c.Code;
            Data = c.Data;
            Description = c.Description;
            Position = c.Position;
            Type = c.Type;
        }

        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public int Position { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Data { get; set; }

        [DataMember]
        public string Type { get; set; }

        /// <summary>
        /// MemberwiseClone gives a shallow copy, but every member is a string or an int, so setting
        /// properties on the copy never changes the source.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        public override string ToString()
        {
            return $"ID: {Id}; Code: {Code}";
        }
    }
}
