/*
 * Extends RackPosition with the type, description, enabled and flipped flags, parent and sibling
 * ids, aliases, role and color of one vector-map element, all as data-contract members.
 */
using System.Runtime.Serialization;

namespace SymeRo.AutoMAG.API.Types.Structure.VectorMap
{
    [DataContract]
    [System.Diagnostics.DebuggerDisplay("T:{Type};R:{RackId};B:{BlockId};L:{Level};S:{Span};P:{Position};E:{Enabled}")]
    public class StructureElement : RackPosition
    {
        [DataMember]
        public virtual StructureType Type { get; set; }

        [DataMember]
        public virtual string Description { get; set; }

        [DataMember]
        public virtual bool Enabled { get; set; } = true;

        [DataMember]
        public virtual bool Flipped { get; set; }

        [DataMember]
        public virtual string ParentId { get; set; }

        [DataMember]
        public virtual string SiblingAId { get; set; }

        [DataMember]
        public virtual string SiblingBId { get; set; }

        [DataMember]
        public string[] Aliases { get; set; }

        [DataMember]
        public int RoleType { get; set; }

        [DataMember]
        public string Color { get; set; }

        /// <summary>
        /// Starts from the base address, then sets its Position from this element's Position, so
        /// the address carries the position as well.
        /// </summary>
        public override Address ToAddress()
        {
            var a = base.ToAddress();
            a.Position = this.Position;
            return a;
        }

        /// <summary>
        /// Uses the same format as the DebuggerDisplay attribute, so change both together to keep
        /// them showing the same text.
        /// </summary>
        public override string ToString()
        {
            return $"T:{Type};R:{RackId};B:{BlockId};L:{Level};S:{Span};P:{Position};E:{Enabled}";
        }
    }
}
