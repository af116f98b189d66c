/*
 * Describes one bin of a level, addressed by its Span, with a default depth and optional depths
 * per container type. Lvl looks bins up by Span, and Block reads Span and DefaultDepth to measure
 * its extent.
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
    [DataContract]
    [XmlType(Namespace = "https://schema.vendor.example/TPAMSettings.xsd")]
    [XmlRoot(ElementName = "Bin", Namespace = "https://schema.vendor.example/TPAMSettings.xsd", IsNullable = false)]
    [DebuggerDisplay("Span: {Span} ({Alias});")]
    public partial class Bin
    {

        [DataMember]
        [XmlArray(ElementName = "Depths")]
        [XmlArrayItem(ElementName = "Depth")]
        public BinDepth[] Depths { get; set; }

        [DataMember]
        [XmlAttribute]
        public virtual string Alias { get; set; }
        /// <summary>
        /// Computed, so no serializer writes it. Depths 600 and 800 with DefaultDepth 1200 give
        /// 1200, and null or empty Depths gives DefaultDepth.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        [IgnoreDataMember]
        public virtual int MaxDepth
        {
            get
            {
                // A null or empty Depths list counts as 0, so the result is never below DefaultDepth;
                // with depths 800 and 1200 and DefaultDepth 1000 it gives 1200.
                var largestDepth = Depths?.Select(x => x.Depth).DefaultIfEmpty(0).Max() ?? 0;
                return Math.Max(largestDepth, DefaultDepth);
            }
        }
        [DataMember]
        [XmlAttribute]
        public virtual string Color { get; set; }

        /// <summary>
        /// Enabled, Height and Weight start at these values, which stay when the XML leaves the
        /// attribute out.
        /// </summary>
        [DataMember]
        [XmlAttribute]
        public bool Enabled { get; set; } = true;

        [DataMember]
        [XmlAttribute]
        public virtual int Height { get; set; } = 2000;

        [DataMember]
        [XmlAttribute]
        public virtual int Weight { get; set; } = 1000;
    }
}
