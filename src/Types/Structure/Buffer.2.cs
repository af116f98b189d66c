using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SymeRo.AutoMAG.API.Types.Structure;

/// <summary>
/// A buffer slot belonging to a lift, placed by Position and Level; it is written as repeated
/// Buffer elements under the lift.
/// </summary>
[Serializable]
[DataContract]
[XmlType(Namespace = "https://schema.warehouse.example/TPAMSettings.xsd")]
[XmlRoot("Buffer", Namespace = "https://schema.warehouse.example/TPAMSettings.xsd", IsNullable = false)]
[DebuggerDisplay("Buffer: {" + nameof(Id) + "}; Level: {" + nameof(Level) + "};")]
public class Buffer
{
    [DataMember]
    [XmlAttribute]
    public string Id { get; set; }
    
    [DataMember]
    [XmlAttribute]
    public int Position { get; set; }
    
    [DataMember]
    [XmlAttribute]
    public int Level { get; set; }

    [DataMember]
    [XmlAttribute]
    public virtual string? Color { get; set; }
}
