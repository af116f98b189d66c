/*
 * Serializable storage level: its number, alias, enabled flag and bins, with lookup of a bin by
 * span.
 */
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SymeRo.AutoMAG.API.Attributes;

namespace SymeRo.AutoMAG.API.Types.Structure;

[Serializable]
[XmlType(Namespace = "https://schema.warehouse.example/TPAMSettings.xsd")]
[XmlRoot("Level", Namespace = "https://schema.warehouse.example/TPAMSettings.xsd", IsNullable = false)]
[DataContract]
[DebuggerDisplay("Level: {" + nameof(Level) + "} ({" + nameof(Alias) + "});")]
public class Lvl
{
    /// <summary>
    /// The initializer makes a level enabled when the XML omits the attribute.
    /// </summary>
    [DataMember]
    [XmlAttribute]
    public bool Enabled { get; set; } = true;

    /// <summary>
    /// Looks up a bin by span: null if none matches, and SingleOrDefault throws if two bins share
    /// that span.
    /// </summary>
    [JsonIgnore]
    [XmlIgnore]
    [IgnoreDataMember]
    public virtual Bin this[int span] =>
        Bins.SingleOrDefault(l => l.Span == span);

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
}
