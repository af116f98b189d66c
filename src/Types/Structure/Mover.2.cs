/*
 * Describes a mover for both data-contract and XML serialization under one settings schema
 * namespace. Id, Enabled, SatelliteId and MaxTasksCount are written as XML attributes, and Levels
 * is written as a Levels element holding one Level child per integer. Property initializers make a
 * new mover enabled, with one task allowed.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SymeRo.AutoMAG.API.Types.Structure
{
  [Serializable]
  [XmlType(Namespace = "https://schema.vendor.example/TPAMSettings.xsd")]
  [XmlRoot("Mover", Namespace = "https://schema.vendor.example/TPAMSettings.xsd", IsNullable = false)]
  [DataContract]
  [DebuggerDisplay("Mover: {" + nameof(Id) + "};")]
  public class Mover
  {
    [DataMember]
    [XmlAttribute]
    public string Id { get; set; }

    [DataMember]
    [XmlAttribute]
    public bool Enabled { get; set; } = true;

    [DataMember]
    [XmlAttribute]
    public string SatelliteId { get; set; }

    [DataMember]
    [XmlAttribute]
    public int MaxTasksCount { get; set; } = 1;

    [DataMember]
    [XmlArray(ElementName = "Levels")]
    [XmlArrayItem(ElementName = "Level")]
    public int[] Levels { get; set; }
  }
}
