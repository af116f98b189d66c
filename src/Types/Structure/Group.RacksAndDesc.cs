/*
 * Partial Group members: its racks, serialized inside a Racks wrapper, and a conversion to a rack
 * descriptor.
 */
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SymeRo.AutoMAG.API.Enums;

namespace SymeRo.AutoMAG.API.Types.Structure;

public partial class Group
{

    [DataMember]
    [XmlArray(ElementName = "Racks")]
    [XmlArrayItem(ElementName = "Rack")]
    public GroupRack[] Racks { get; set; }

    /// <summary>
    /// The descriptor carries only the group's Id and a Group rack type.
    /// </summary>
    public RackDesc ToDesc()
    {
        return new RackDesc
        {
            Id = Id,
            Type = RackType.Group,
        };
    }
}

