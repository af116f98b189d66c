/*
 * Holds one alias name as a single Id attribute. A lift's Aliases list uses it as its items, in
 * the same settings XML namespace as the other structure types.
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
    [XmlRoot(ElementName = "Alias", Namespace = "https://schema.vendor.example/TPAMSettings.xsd", IsNullable = false)]
    [DebuggerDisplay("Alias: {Id}")]
    public class Alias
    {
        [DataMember]
        [XmlAttribute]
        public string Id { get; set; }
    }
}
