/*
 * Serializable lift definition: position, buffer count, direction and side, plus aliases, buffers,
 * an enabled flag and a color, shared by the XML and data-contract serializers.
 */
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SymeRo.AutoMAG.API.Enums;

namespace SymeRo.AutoMAG.API.Types.Structure;

[Serializable]
[DataContract]
[XmlType(Namespace = "https://schema.warehouse.example/TPAMSettings.xsd")]
[XmlRoot("Lift", Namespace = "https://schema.warehouse.example/TPAMSettings.xsd", IsNullable = false)]
[DebuggerDisplay("Lift: {" + nameof(Id) + "}; Span: {" + nameof(Span) + "}; Side: {" + nameof(Side) + "}; Type: {" + nameof(Type) + "}; Buffer: {" + nameof(Buffer) + "};")]
public class Lift
{
    [DataMember]
    [XmlAttribute]
    public string Id { get; set; }

    [DataMember]
    [XmlAttribute]
    public int Span { get; set; }

    [DataMember]
    [XmlAttribute]
    public int Buffer { get; set; }

    [DataMember]
    [XmlAttribute]
    public LiftType Type { get; set; }
    
    [DataMember]
    [XmlAttribute]
    public LiftSide Side { get; set; }
    
    [DataMember]
    [XmlArray(ElementName = "Aliases")]
    [XmlArrayItem(ElementName = "Alias")]
    public Alias[]? Aliases { get; set; }

    /// <summary>
    /// XmlElement on an array writes each buffer as a repeated Buffer element with no wrapper,
    /// unlike the Aliases wrapper; it does not clash with the Buffer XML attribute.
    /// </summary>
    [DataMember]
    [XmlElement(ElementName = "Buffer")]
    public Buffer[] Buffers { get; set; }
    
    /// <summary>
    /// The initializer makes a lift enabled when the XML omits the attribute.
    /// </summary>
    [DataMember]
    [XmlAttribute]
    public bool Enabled { get; set; } = true;

    [DataMember]
    [XmlAttribute]
    public virtual string? Color { get; set; }

    /// <summary>
    /// Defaults to both In and Out flags and side B, which remain when the matching attributes are
    /// absent.
    /// </summary>
    public Lift()
    {
        Type = LiftType.In | LiftType.Out;
        Side = LiftSide.B;
    }
}
