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
    public class Block : IMeasurable
    {
        [DataMember]
        [XmlAttribute]
        public string Id { get; set; }

        [DataMember]
        [XmlAttribute]
        public int Order { get; set; }

        [DataMember]
        [XmlAttribute]
        public int Offset { get; set; }

        [DataMember]
        [XmlArray(ElementName = "Levels")]
        [XmlArrayItem(ElementName = "Level")]
        public Lvl[] Levels { get; set; }
        /// <summary>
        /// Both rails exist only at runtime and are skipped by the JSON, XML and data contract
        /// serializers.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        [IgnoreDataMember]
        public Rail HighRail { get; set; }
        [JsonIgnore]
        [XmlIgnore]
        [IgnoreDataMember]
        public Rail LowRail { get; set; }
        /// <summary>
        /// Returns null when no level has this number, and throws if Levels is null or two levels
        /// share the number.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        [IgnoreDataMember]
        public Lvl this[int level] => Levels.SingleOrDefault(l => l.Level == level);

        /// <summary>
        /// Explicit implementation, so it can be called only through an IMeasurable reference.
        /// </summary>
        Vector3Size<IMeasurable> IMeasurable.Measure()
        {
            if (Levels == null || !Levels.Any())
            {
                return new Vector3Size<IMeasurable>(this, new Vector3(0,0,0), new Vector3(0,0,0));
            }
            // The min corner is (smallest span, 0, lowest level) and the max corner is (largest
            // span, largest DefaultDepth, highest level). Levels 1 and 3 with spans 1 to 12 and
            // depth 2 give (1,0,1) to (12,2,3). Each level needs a non-empty Bins array here.
            return new Vector3Size<IMeasurable>(this,
                new Vector3(Levels.Min(l => l.Bins.Min(b => b.Span)), 0, Levels.Min(x => x.Level)),
                new Vector3(Levels.Max(l => l.Bins.Max(b => b.Span)),
                    Levels.Max(l => l.Bins.Max(b => b.DefaultDepth)),
                    Levels.Max(x => x.Level)
                    )
            );
        }

        [DataMember]
        [XmlAttribute]
        public bool Enabled { get; set; } = true;
    }
}
