using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SymeRo.AutoMAG.API.Enums;

namespace SymeRo.AutoMAG.API.Types.Structure;

[Serializable]
[XmlType(Namespace = "https://schema.warehouse.example/TPAMSettings.xsd")]
[XmlRoot("Group", Namespace = "https://schema.warehouse.example/TPAMSettings.xsd", IsNullable = false)]
[DataContract]
[DebuggerDisplay("Group: {" + nameof(Id) + "};")]
public class Group
{
    [DataMember]
    [XmlAttribute]
    public string Id { get; set; }

    [DataMember]
    [XmlArray(ElementName = "Racks")]
    [XmlArrayItem(ElementName = "Rack")]
    public GroupRack[] Racks { get; set; }

    /// <summary>
    /// Only Id and the Group type are carried over; the member racks are not part of the
    /// description.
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

public class GroupRack
{
    [DataMember]
    [XmlAttribute]
    public string Id { get; set; }
    
    [DataMember]
    [XmlAttribute]
    public int OffsetX { get; set; }
    
    [DataMember]
    [XmlAttribute]
    public int OffsetY { get; set; }
    
    /// <summary>
    /// The group offset is rotated first and then added to X and Y of every element, so the whole
    /// rack moves rigidly; Z and the element list itself are left unchanged.
    /// </summary>
    public void Translate(List<VectorMap.VectorMapElement> map, Rotation rotation)
    {
        var shift = new VectorMap.Vector3<object>(null, OffsetX, OffsetY, 0);
        RotatePoint(shift, rotation);
        
        foreach (var t in map)
        {
            t.X += shift.X;
            t.Y += shift.Y;
        }
    }

    void RotatePoint(VectorMap.Vector3<object> pointToRotate, Rotation rotation)
    {
        // Any rotation other than 90, 180 or 270 leaves the offset as it is.
        switch (rotation)
        {
            case Rotation._90: RotatePoint90(pointToRotate); break;
            case Rotation._180: RotatePoint90(pointToRotate); RotatePoint90(pointToRotate); break;
            case Rotation._270: RotatePoint90(pointToRotate); RotatePoint90(pointToRotate); RotatePoint90(pointToRotate); break;
        }
    }
    
    /// <summary>
    /// Maps (x, y) to (y, -x); for example an offset of (100, 20) becomes (20, -100), and two turns
    /// give (-100, -20).
    /// </summary>
    void RotatePoint90(VectorMap.Vector3<object> pointToRotate)
    {
        var t = pointToRotate.X;
        pointToRotate.X = pointToRotate.Y;
        pointToRotate.Y = -t;
    }
}
