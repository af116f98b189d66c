/*
 * Partial Bin members that add span, default depth and free-text data to the serialized form, each
 * written as an XML attribute.
 */
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SymeRo.AutoMAG.API.Attributes;

namespace SymeRo.AutoMAG.API.Types.Structure;

public partial class Bin
{

    [DataMember]
    [XmlAttribute]
    public virtual int Span { get; set; }

    /// <summary>
    /// The XML attribute is named "Depth" rather than the property name, so documents carry Depth
    /// while code reads DefaultDepth.
    /// </summary>
    [DataMember]
    [XmlAttribute(AttributeName = "Depth")]
    public int DefaultDepth { get; set; }
    
    [DataMember]
    [XmlAttribute]
    public virtual string? Data { get; set; }
}
