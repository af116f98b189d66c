/*
 * Declares an alias holding one Id, marked for data-contract, runtime and XML serialisation under
 * a fixed schema namespace.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SymeRo.AutoMAG.API.Types.Structure
{
    [Serializable]
    [DataContract]
    [XmlType(Namespace = "https://schema.think.pl/TPAMSettings.xsd")]
    [XmlRoot("Alias", Namespace = "https://schema.think.pl/TPAMSettings.xsd", IsNullable = false)]
    [System.Diagnostics.DebuggerDisplay("Alias: {Id}")]
    public class Alias
    {
        /// <summary>
        /// In XML, Id is written as an attribute of the Alias element.
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlAttribute]
        public String Id { get; set; }
    }
}
