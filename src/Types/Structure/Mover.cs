/*
 * Serializable record of one mover on a rail: its id, a satellite id, a list of level numbers, an
 * enabled flag and a maximum task count. Rail.GetMover finds it by Id.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SymeRo.AutoMAG.API.Types.Structure
{
    [System.Serializable]
    [XmlType(Namespace = "https://schema.vendor.example/TPAMSettings.xsd")]
    [XmlRoot("Mover", Namespace = "https://schema.vendor.example/TPAMSettings.xsd", IsNullable = false)]
    [DataContract]
    [System.Diagnostics.DebuggerDisplay("Mover: {Id};")]
    public class Mover
    {
        [DataMember]
        [XmlAttribute]
        public string Id { get; set; }

        [DataMember]
        [XmlAttribute]
        public string SatelliteId { get; set; }

        /// <summary>
        /// Written in XML as a Levels element with one Level element per integer.
        /// </summary>
        [DataMember]
        [XmlArray(ElementName = "Levels")]
        [XmlArrayItem(ElementName = "Level")]
        public int[] Levels { get; set; }

        [DataMember]
        [XmlAttribute]
        public bool Enabled { get; set; } = true;

        [DataMember]
        [XmlAttribute]
        public int MaxTasksCount { get; set; } = 1;
    }
}
