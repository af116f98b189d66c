using System;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace SymeRo.AutoMAG.API.Types {
    [DataContract]
    [System.Diagnostics.DebuggerDisplay("R:{RackId};B:{BlockId};L:{Level};S:{Span};P:{Position}")]
    public class RackPosition : ICloneable {
        [DataMember]
        public virtual string RackId { get; set; }
        [DataMember]
        public virtual int Level { get; set; }
        [DataMember]
        public virtual int Span { get; set; }
        /// <summary>
        /// Nullable, so absent position is distinct from position zero and prints as empty in
        /// ToString.
        /// </summary>
        [DataMember]
        public virtual int? Position { get; set; }
        [DataMember]
        public virtual string BlockId { get; set; }


        public override string ToString() {
            return $"R:{RackId};B:{BlockId};L:{Level};S:{Span};P:{Position}";
        }

        /// <summary>
        /// Creates a copy of the current rack position object, preserving type RackPosition.
        /// </summary>
        /// <returns>A new rack position which is a copy of the current rack position object.</returns>
        public RackPosition CloneTyped() {
            // Clone always builds a RackPosition, so on an Address this returns only the base
            // fields as a plain RackPosition.
            return ((ICloneable)this).Clone() as RackPosition;
        }
        /// <summary>
        /// Result has no MHA, element, rail or mover, so its Type is Rack only when rack id, block
        /// id and a nonzero level or span are set.
        /// </summary>
        public virtual Address ToAddress() {
            return new Address {
                RackId = RackId,
                Level = Level,
                Span = Span,
                Position = Position,
                BlockId = BlockId
            };
        }

        /// <summary>
        /// Creates a copy of the current rack position object.
        /// </summary>
        /// <returns>A new rack position which is a copy of the current rack position object.</returns>
        object ICloneable.Clone() {
            // Always creates the base type even when called on a derived instance.
            return new RackPosition {
                RackId = RackId,
                Level = Level,
                Span = Span,
                Position = Position,
                BlockId = BlockId
            };
        }
    }

}
