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
    public partial class Container : System.ICloneable
    {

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
    }
}
