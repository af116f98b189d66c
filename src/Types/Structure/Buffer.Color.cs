/*
 * Partial Buffer member that adds an optional color as an XML attribute.
 */
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SymeRo.AutoMAG.API.Types.Structure;

public partial class Buffer
{

    [DataMember]
    [XmlAttribute]
    public virtual string? Color { get; set; }
}
