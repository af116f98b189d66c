using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SymeRo.AutoMAG.API.Attributes;

namespace SymeRo.AutoMAG.API.Types.Structure;

[Serializable]
[DataContract]
[XmlType(Namespace = "https://schema.warehouse.example/TPAMSettings.xsd")]
[XmlRoot("Depth", Namespace = "https://schema.warehouse.example/TPAMSettings.xsd", IsNullable = false)]
[DebuggerDisplay("ContainerType: {" + nameof(ContainerType) + "}; ContainerType: {" + nameof(Depth) + "};")]
public class BinDepth : ICloneable<BinDepth>, ICloneable
{
    public BinDepth(){}
    /// <summary>
    /// Copies only ContainerType and Depth; Aliases stay null in the new object.
    /// </summary>
    public BinDepth(BinDepth bdd)
    {
        ContainerType = bdd.ContainerType;
        Depth = bdd.Depth;
    }
    
    /// <summary>
    /// Short JSON names keep the payload small; renaming them breaks existing JSON data.
    /// </summary>
    [JsonMember(Name = "ct")]
    [DataMember]
    [XmlAttribute(AttributeName = "ContainerType")]
    public virtual string ContainerType { get; set; }

    [JsonMember(Name = "d")]
    [DataMember]
    [XmlAttribute(AttributeName = "Depth")]
    public virtual int Depth { get; set; }
    
    [JsonMember(Name = "a")]
    [DataMember]
    [XmlElement(ElementName = "Alias")]
    public virtual string[] Aliases { get; set; }

    /// <summary>
    /// Shallow copy: the clone shares the Aliases array with the source, so changing an element of
    /// one changes the other.
    /// </summary>
    public BinDepth CloneTyped() => (this as ICloneable).Clone() as BinDepth;
    object ICloneable.Clone() => this.MemberwiseClone();
}
