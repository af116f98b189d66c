/*
 * Partial BinDepth members: a copy constructor and the container type, which JSON names "ct" and
 * XML names ContainerType.
 */
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SymeRo.AutoMAG.API.Attributes;

namespace SymeRo.AutoMAG.API.Types.Structure;

public partial class BinDepth
{
    /// <summary>
    /// Copies only ContainerType and Depth from the source, so any other members of the new
    /// instance keep their defaults.
    /// </summary>
    public BinDepth(BinDepth binDepth)
    {
        ContainerType = binDepth.ContainerType;
        Depth = binDepth.Depth;
    }
    
    [JsonMember(Name = "ct")]
    [DataMember]
    [XmlAttribute(AttributeName = "ContainerType")]
    public virtual string ContainerType { get; set; }
}
