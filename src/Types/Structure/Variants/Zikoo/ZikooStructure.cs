/*
 * Types of the Zikoo layout variant. ZikooRail extends Rail with Zikoo levels and lifts, and
 * Rail's XmlInclude lets XML read and write it where a Rail is declared. Each ZikooLvl carries an
 * area id, its bins and its rail parts; bins, lifts and rail parts carry X, Y and Orientation
 * through ISpatialElement. A ZikooLift lists nodes pairing a lift type with area and node ids.
 * ZikooSpan packs an X and Y pair into one int.
 */
using SymeRo.AutoMAG.API.Attributes;
using SymeRo.AutoMAG.API.Enums;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SymeRo.AutoMAG.API.Types.Structure.Variants.Zikoo
{
    [Serializable]
    [XmlType(Namespace = "https://schema.vendor.example/TPAMSettings.xsd")]
    [DataContract]
    [System.Diagnostics.DebuggerDisplay("RailPart: X: {X}; Y: {Y}; Orientation: {Orientation}; Length: {Length}")]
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
    [System.Diagnostics.DebuggerDisplay("ZikoLiftNode: {Type}; AreaId: {AreaId}; NodeId: {NodeId};")]
    public class ZikoLiftNode
    {
        [DataMember]
        [XmlAttribute]
        public LiftType Type { get; set; }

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
    [System.Diagnostics.DebuggerDisplay("ZikooBin: AreaId: {AreaId}; X: {X}; Y: {Y}; Orientation: {Orientation};")]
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
    [System.Diagnostics.DebuggerDisplay("ZikooLift: {Id}; X: {X}; Y: {Y}; Orientation: {Orientation};")]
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
        /// No DataMember, so data contracts skip Nodes while XML writes it as Nodes/Node.
        /// </summary>
        [XmlArray(ElementName = "Nodes")]
        [XmlArrayItem(ElementName = "Node")]
        public ZikoLiftNode[] Nodes { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "https://schema.vendor.example/TPAMSettings.xsd")]
    [DataContract]
    [System.Diagnostics.DebuggerDisplay("ZikooLvl: {Level};")]
    public class ZikooLvl : Lvl
    {
        [DataMember]
        [XmlAttribute]
        public int AreaId { get; set; }

        /// <summary>
        /// Written in XML as a ZikooBins element with one Bin element per item.
        /// </summary>
        [DataMember]
        [XmlArray(ElementName = "ZikooBins")]
        [XmlArrayItem(ElementName = "Bin")]
        public List<ZikooBin> ZikooBins { get; set; }

        /// <summary>
        /// Like Nodes, carried only by XML, not by data contracts.
        /// </summary>
        [XmlArray(ElementName = "RailParts")]
        [XmlArrayItem(ElementName = "RailPart")]
        public RailPart[] RailParts { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "https://schema.vendor.example/TPAMSettings.xsd")]
    [DataContract]
    [System.Diagnostics.DebuggerDisplay("ZikooRail: {Id};")]
    public class ZikooRail : Rail
    {
        /// <summary>
        /// ZikooLevels and ZikooLifts have no DataMember either, so only XML carries them.
        /// </summary>
        [XmlArray(ElementName = "ZikooLevels")]
        [XmlArrayItem(ElementName = "Level")]
        public ZikooLvl[] ZikooLevels { get; set; }

        [XmlArray(ElementName = "ZikooLifts")]
        [XmlArrayItem(ElementName = "Lift")]
        public ZikooLift[] ZikooLifts { get; set; }
    }

    public static class ZikooSpan
    {
        /// <summary>
        /// Puts x in the high 16 bits and y in the low 16. Pack(3, 5) is 196613; Pack(1, -2) stores
        /// y as 0xFFFE, and Y recovers -2. Both values round-trip only within -32768..32767, since
        /// higher bits are cut off.
        /// </summary>
        public static int Pack(int x, int y)
        {
            var t = (uint)x << 16;
            t = (t & ~0xFFFFu) | (ushort)y;
            return (int)t;
        }

        public static int X(int span)
        {
            // The arithmetic shift keeps the sign of x.
            return span >> 16;
        }

        public static int Y(int span)
        {
            // The cast to short restores the sign of y.
            return (short)(span & 0xFFFF);
        }

        public static void Unpack(int span, out int x, out int y)
        {
            x = X(span);
            y = Y(span);
        }
    }
}
