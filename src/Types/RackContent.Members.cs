/*
 * Adds identifying, descriptive, type and availability properties to the contents of a rack
 * position, all as data contract members. ToContainer turns these contents into a Container.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;
using SymeRo.AutoMAG.API.Objects;

namespace SymeRo.AutoMAG.API.Types {
    public partial class RackContent : RackPosition {

        [DataMember]
        public virtual string Id { get; set; }
        [DataMember]
        public virtual string Code { get; set; }
        [DataMember]
        public virtual string Description { get; set; }
        [DataMember]
        public virtual string Data { get; set; }
        [DataMember]
        public virtual string Type { get; set; }
        [DataMember]
        public virtual bool Available { get; set; }

        /// <summary>
        /// Each call builds a new Container through the Container constructor that takes rack
        /// content.
        /// </summary>
        public Container ToContainer() {
            return new Container(this);
        }
    }
}
