using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SymeRo.AutoMAG.API.Types.Structure.Variants.Zikoo
{
  [Serializable]
  [XmlType(Namespace = "https://schema.vendor.example/TPAMSettings.xsd")]
  [DataContract]
  [DebuggerDisplay("RailPart: X: {X}; Y: {Y}; Orientation: {Orientation}; Length: {Length}")]
  public class RailPart : ISpatialElement
  {
    [DataMember]
    [XmlAttribute]
    public int X { get; set; }

    [DataMember]
    [XmlAttribute]
    public int Y { get; set; }

    [DataMember]
    [XmlAttribute]
    public Orientation Orientation { get; set; }

    [DataMember]
    [XmlAttribute]
    public int Length { get; set; }
  }

  [Serializable]
  [XmlType(Namespace = "https://schema.vendor.example/TPAMSettings.xsd")]
  [DataContract]
  [DebuggerDisplay("ZikoLiftNode: {Type}; AreaId: {AreaId}; NodeId: {NodeId};")]
  public class ZikoLiftNode
  {
    [DataMember]
    [XmlAttribute]
    public Enums.LiftType Type { get; set; }

    [DataMember]
    [XmlAttribute]
    public int AreaId { get; set; }

    [DataMember]
    [XmlAttribute]
    public int NodeId { get; set; }
  }

  [Serializable]
  [XmlType(Namespace = "https://schema.vendor.example/TPAMSettings.xsd")]
  [DataContract]
  [DebuggerDisplay("ZikooBin: AreaId: {AreaId}; X: {X}; Y: {Y}; Orientation: {Orientation};")]
  public class ZikooBin : Bin, ISpatialElement
  {
    [DataMember]
    [XmlAttribute]
    public int AreaId { get; set; }

    [DataMember]
    [XmlAttribute]
    public int X { get; set; }

    [DataMember]
    [XmlAttribute]
    public int Y { get; set; }

    [DataMember]
    [XmlAttribute]
    public Orientation Orientation { get; set; }
  }

  [Serializable]
  [XmlType(Namespace = "https://schema.vendor.example/TPAMSettings.xsd")]
  [DataContract]
  [DebuggerDisplay("ZikooLift: {Id}; X: {X}; Y: {Y}; Orientation: {Orientation};")]
  public class ZikooLift : Lift, ISpatialElement
  {
    [DataMember]
    [XmlAttribute]
    public int X { get; set; }

    [DataMember]
    [XmlAttribute]
    public int Y { get; set; }

    [DataMember]
    [XmlAttribute]
    public Orientation Orientation { get; set; }

    /// <summary>
    /// Has no DataMember, so Nodes is kept in XML but not in data contracts.
    /// </summary>
    [XmlArray(ElementName = "Nodes")]
    [XmlArrayItem(ElementName = "Node")]
    public ZikoLiftNode[] Nodes { get; set; }
  }

  [Serializable]
  [XmlType(Namespace = "https://schema.vendor.example/TPAMSettings.xsd")]
  [DataContract]
  [DebuggerDisplay("ZikooLvl: {Level};")]
  public class ZikooLvl : Lvl
  {
    [DataMember]
    [XmlAttribute]
    public int AreaId { get; set; }

    [DataMember]
    [XmlArray(ElementName = "ZikooBins")]
    [XmlArrayItem(ElementName = "Bin")]
    public System.Collections.Generic.List<ZikooBin> ZikooBins { get; set; }

    [XmlArray(ElementName = "RailParts")]
    [XmlArrayItem(ElementName = "RailPart")]
    public RailPart[] RailParts { get; set; }
  }

  [Serializable]
  [XmlType(Namespace = "https://schema.vendor.example/TPAMSettings.xsd")]
  [DataContract]
  [DebuggerDisplay("ZikooRail: {Id};")]
  public class ZikooRail : Rail
  {
    [XmlArray(ElementName = "ZikooLevels")]
    [XmlArrayItem(ElementName = "Level")]
    public ZikooLvl[] ZikooLevels { get; set; }

    [XmlArray(ElementName = "ZikooLifts")]
    [XmlArrayItem(ElementName = "Lift")]
    public ZikooLift[] ZikooLifts { get; set; }
  }
}
