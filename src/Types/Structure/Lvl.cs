/*
 * Describes one numbered level of a block with an alias, an enabled flag and its bins, which can
 * be looked up by span.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SymeRo.AutoMAG.API.Attributes;

namespace SymeRo.AutoMAG.API.Types.Structure
{
    [Serializable]
    [XmlType(Namespace = "https://schema.vendor.example/TPAMSettings.xsd")]
    [XmlRoot(ElementName = "Level", Namespace = "https://schema.vendor.example/TPAMSettings.xsd", IsNullable = false)]
    [DataContract]
    [DebuggerDisplay("Level: {Level} ({Alias});")]
    public class Lvl
    {
        /// <summary>
        /// Block finds levels by this number and uses the lowest and highest as its vertical
        /// extent.
        /// </summary>
        [DataMember]
        [XmlAttribute]
        public virtual int Level { get; set; }

        [DataMember]
        [XmlAttribute]
        public virtual string Alias { get; set; }

        [DataMember]
        [XmlArray(ElementName = "Bins")]
        [XmlArrayItem(ElementName = "Bin")]
        public virtual Bin[] Bins { get; set; }
        /// <summary>
        /// Returns null when no bin has this span, and throws if Bins is null or two bins share the
        /// span.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        [IgnoreDataMember]
        public virtual Bin this[int span] => Bins.SingleOrDefault(l => l.Span == span);

        [DataMember]
        [XmlAttribute]
        public bool Enabled { get; set; } = true;
    }
}
