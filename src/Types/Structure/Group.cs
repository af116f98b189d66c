/*
 * Defines a group of racks, each placed by an X and Y offset, and moves map elements by that
 * offset after rotating it. A Group becomes a RackDesc of type Group. GroupRack.Translate shifts a
 * rack's vector map elements in place into group coordinates.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SymeRo.AutoMAG.API.Enums;
using SymeRo.AutoMAG.API.Types.Structure.VectorMap;

namespace SymeRo.AutoMAG.API.Types.Structure
{
    [Serializable]
    [XmlType(Namespace = "https://schema.vendor.example/TPAMSettings.xsd")]
    [XmlRoot(ElementName = "Group", Namespace = "https://schema.vendor.example/TPAMSettings.xsd", IsNullable = false)]
    [DataContract]
    [DebuggerDisplay("Group: {Id};")]
    public partial class Group
    {
        [DataMember]
        [XmlAttribute]
        public string Id { get; set; }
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
        /// Rotates the offset first, then adds it to X and Y of each element, changing the elements
        /// of the given list in place. Z stays as it is.
        /// </summary>
        public void Translate(List<VectorMapElement> map, Rotation rotation)
        {
            var offset = new Vector3<object>(null, OffsetX, OffsetY, 0);
            RotatePoint(offset, rotation);
            foreach (var element in map)
            {
                element.X = element.X + offset.X;
                element.Y = element.Y + offset.Y;
            }
        }

        /// <summary>
        /// Each quarter turn applies RotatePoint90 once. Any other Rotation value leaves the point
        /// unchanged.
        /// </summary>
        private void RotatePoint(Vector3<object> pointToRotate, Rotation rotation)
        {
            switch (rotation)
            {
                case Rotation._90:
                    RotatePoint90(pointToRotate);
                break;
                case Rotation._180:
                    RotatePoint90(pointToRotate);
                    RotatePoint90(pointToRotate);
                break;
                case Rotation._270:
                    RotatePoint90(pointToRotate);
                    RotatePoint90(pointToRotate);
                    RotatePoint90(pointToRotate);
                 break;
            }
        }

        /// <summary>
        /// Maps (x, y) to (y, -x). An offset of (3, 1) becomes (1, -3) for _90, (-3, -1) for _180
        /// and (-1, 3) for _270.
        /// </summary>
        private void RotatePoint90(Vector3<object> pointToRotate)
        {
            var x = pointToRotate.X;
            var y = pointToRotate.Y;
            pointToRotate.X = y;
            pointToRotate.Y = -x;
        }
    }
}
