/*
 * Describes a buffer place belonging to a lift, identified by Id and located by Position and
 * Level, with an optional display color. Lift writes its list of these as repeated Buffer
 * elements, and this type's own attributes carry each buffer's values.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SymeRo.AutoMAG.API.Types.Structure
{
    [Serializable]
    [DataContract]
    [XmlType(Namespace = "https://schema.vendor.example/TPAMSettings.xsd")]
    [XmlRoot(ElementName = "Buffer", Namespace = "https://schema.vendor.example/TPAMSettings.xsd", IsNullable = false)]
    [DebuggerDisplay("Buffer: {Id}; Level: {Level};")]
    public partial class Buffer
    {
        [DataMember]
        [XmlAttribute]
        public string Id { get; set; }

        [DataMember]
        [XmlAttribute]
        public int Position { get; set; }

        [DataMember]
        [XmlAttribute]
        public int Level { get; set; }
    }
}
