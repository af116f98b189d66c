/*
 * Gives the depth a bin offers to one container type, with optional aliases, and can be copied in
 * two ways. JSON uses the short names ct, d and a.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SymeRo.AutoMAG.API.Attributes;

namespace SymeRo.AutoMAG.API.Types.Structure
{
    [Serializable]
    [DataContract]
    [XmlType(Namespace = "https://schema.vendor.example/TPAMSettings.xsd")]
    [XmlRoot(ElementName = "Depth", Namespace = "https://schema.vendor.example/TPAMSettings.xsd", IsNullable = false)]
    [DebuggerDisplay("ContainerType: {ContainerType}; Depth: {Depth};")]
    public partial class BinDepth : ICloneable<BinDepth>, System.ICloneable
    {
        public BinDepth()
        {
        }

        [JsonMember(Name = "d")]
        [DataMember]
        [XmlAttribute]
        public virtual int Depth { get; set; }

        /// <summary>
        /// Written as repeated Alias elements directly inside Depth, with no wrapper element.
        /// </summary>
        [JsonMember(Name = "a")]
        [DataMember]
        [XmlElement(ElementName = "Alias")]
        public virtual string[] Aliases { get; set; }

        /// <summary>
        /// Uses MemberwiseClone, so unlike the copy constructor it keeps Aliases, and the clone
        /// shares the same array as the source.
        /// </summary>
        public BinDepth CloneTyped()
        {
            return (this as System.ICloneable).Clone() as BinDepth;
        }

        object System.ICloneable.Clone()
        {
            return MemberwiseClone();
        }
    }
}
