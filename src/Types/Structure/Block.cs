/*
 * Describes one block of the store as a set of numbered levels, each holding bins, with an order
 * and an offset. It looks levels up by number and reports its extent through IMeasurable as a box
 * bounded by span, depth and level.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SymeRo.AutoMAG.API.Attributes;
using SymeRo.AutoMAG.API.Types.Structure.VectorMap;

namespace SymeRo.AutoMAG.API.Types.Structure
{
    [Serializable]
    [XmlType(Namespace = "https://schema.vendor.example/TPAMSettings.xsd")]
    [XmlRoot(ElementName = "Block", Namespace = "https://schema.vendor.example/TPAMSettings.xsd", IsNullable = false)]
    [DataContract]
    [DebuggerDisplay("Block: {Id}; Order: {Order};")]
    public partial class Block : IMeasurable
    {
        /// <summary>
        /// Both rails exist only at runtime and are skipped by the JSON, XML and data contract
        /// serializers.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        [IgnoreDataMember]
        public Rail HighRail { get; set; }

        [DataMember]
        [XmlAttribute]
        public bool Enabled { get; set; } = true;
    }
}
