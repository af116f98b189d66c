using System;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace SymeRo.AutoMAG.API.Types {
    public partial class RackPosition : ICloneable {
        [DataMember]
        public virtual int Level { get; set; }
        /// <summary>
        /// Nullable, so absent position is distinct from position zero and prints as empty in
        /// ToString.
        /// </summary>
        [DataMember]
        public virtual int? Position { get; set; }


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
    }

}
