using System;
using System.Runtime.Serialization;
using SymeRo.AutoMAG.API.Enums;

namespace SymeRo.AutoMAG.API.Types
{
    [DataContract]
    public class TransportTaskDescription
    {
        [DataMember]
        public virtual Guid Id { get; set; }
        [DataMember]
        public virtual DateTime Created { get; set; }
        [DataMember]
        public virtual DateTime? StartDate { get; set; }
        [DataMember]
        public virtual DateTime? EndDate { get; set; }
        /// <summary>
        /// This is an int and not a bool, so it may carry values other than 0 and 1.
        /// </summary>
        [DataMember]
        public virtual int IsActive { get; set; }
        /// <summary>
        /// Task identifier in an external system, kept apart from Id.
        /// </summary>
        [DataMember]
        public virtual long ExternalId { get; set; }
        [DataMember]
        public virtual TransportTaskState State { get; set; }
        [DataMember]
        public virtual TransportTaskType TaskType { get; set; }
        /// <summary>
        /// Sides can only be set inside this assembly, although they are still serialised.
        /// </summary>
        [DataMember]
        public virtual BlockSide SourceSide { get; internal set; }
        [DataMember]
        public virtual BlockSide DestinationSide { get; internal set; }
        /// <summary>
        /// Pallet being moved from Source to Destination.
        /// </summary>
        [DataMember]
        public virtual Container Container { get; set; }
        [DataMember]
        public virtual Address Source { get; set; }
        [DataMember]
        public virtual Address Destination { get; set; }
    }
}
