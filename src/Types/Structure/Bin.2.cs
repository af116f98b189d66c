using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SymeRo.AutoMAG.API.Attributes;

namespace SymeRo.AutoMAG.API.Types.Structure;

/// <summary>
/// One storage position in a level, keyed by Span; Height and Weight default to 2000 and 1000 when
/// not given.
/// </summary>
[Serializable]
[DataContract]
[XmlType(Namespace = "https://schema.warehouse.example/TPAMSettings.xsd")]
[XmlRoot("Bin", Namespace = "https://schema.warehouse.example/TPAMSettings.xsd", IsNullable = false)]
[DebuggerDisplay("Span: {" + nameof(Span) + "} ({" + nameof(Alias) + "});")]
public class Bin
{
    [JsonIgnore]
    [XmlIgnore]
    [IgnoreDataMember]
    public virtual int MaxDepth
    {
        get
        {
            // A null or empty Depths list counts as 0, so the result is never below DefaultDepth;
            // with depths 800 and 1200 and DefaultDepth 1000 it gives 1200.
            var depths_max = Depths?.Select(x => x.Depth).DefaultIfEmpty(0).Max() ?? 0;
            return Math.Max(depths_max, DefaultDepth);
        }
    }

    [DataMember]
    [XmlAttribute]
    public bool Enabled { get; set; } = true;

    [DataMember]
    [XmlAttribute]
    public virtual int Height { get; set; } = 2000;

    [DataMember]
    [XmlAttribute]
    public virtual int Weight { get; set; } = 1000;

    [DataMember]
    [XmlAttribute]
    public virtual int Span { get; set; }

    /// <summary>
    /// Written as the XML attribute "Depth", the same name the Depths items use, and is the
    /// fallback when no per-container depth applies.
    /// </summary>
    [DataMember]
    [XmlAttribute(AttributeName = "Depth")]
    public int DefaultDepth { get; set; }

    [DataMember] [XmlArray(ElementName = "Depths")] [XmlArrayItem(ElementName = "Depth")]
    public BinDepth[] Depths { get; set; }

    [DataMember]
    [XmlAttribute]
    public virtual string Alias { get; set; }

    [DataMember]
    [XmlAttribute]
    public virtual string? Color { get; set; }
    
    [DataMember]
    [XmlAttribute]
    public virtual string? Data { get; set; }
}
