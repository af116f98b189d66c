using SymeRo.AutoMAG.API.Types;
using SymeRo.AutoMAG.API.Types.Structure;
using SymeRo.AutoMAG.API.Types.Transport;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SymeRo.AutoMAG.API.Attributes;
using System.Runtime.Serialization;
using System.Diagnostics;
using SymeRo.AutoMAG.API.Enums;

namespace SymeRo.AutoMAG.API.Types
{
    /// <summary>
    /// Data Base Task
    /// </summary>
    [DataContract]
    public class TransportTaskDescription
    {
        /// <summary>
        /// The processing identifier of the transport task.
        /// </summary>
        [DataMember]
        public virtual Guid Id { get; set; }

        /// <summary>
        /// Task Created Date Time UTC
        /// </summary>
        [DataMember]
        public virtual DateTime Created { get; set; }

        /// <summary>
        /// Task start Date Time UTC
        /// </summary>
        [DataMember]
        public virtual DateTime? StartDate { get; set; }

        /// <summary>
        /// Task end Date Time UTC 
        /// </summary>
        [DataMember]
        public virtual DateTime? EndDate { get; set; }

        /// <summary>
        /// Task processing status
        /// </summary>
        [DataMember]
        public virtual int IsActive { get; set; }

        /// <summary>
        /// The client reference identifier of the transport task.
        /// </summary>
        [DataMember]
        public virtual long ExternalId { get; set; }

        /// <summary>
        /// The current processing state of the transport task.
        /// </summary>
        [DataMember]
        public virtual TransportTaskState State { get; set; }

        /// <summary>
        /// The type of transport task.
        /// </summary>
        [DataMember]
        public virtual TransportTaskType TaskType { get; set; }

        /// <summary>
        /// Procesing source side - Front | Back
        /// </summary>
        [DataMember]
        public virtual BlockSide SourceSide { get; internal set; }

        /// <summary>
        /// Processing destionation side Front | Back
        /// </summary>
        [DataMember]
        public virtual BlockSide DestinationSide { get; internal set; }

        /// <summary>
        /// Delivery container description
        /// </summary>
        [DataMember]
        public virtual Container Container { get; set; }

        /// <summary>
        /// Source address definition
        /// </summary>
        [DataMember]
        public virtual Address Source { get; set; }

        /// <summary>
        /// Destination address definition
        /// </summary>
        [DataMember]
        public virtual Address Destination { get; set; }

        /// <summary>
        /// Confirmation Flag before task start
        /// </summary>
        [DataMember]
        public virtual int Confirmed { get; set; }

        /// <summary>
        /// Validation flag after task processing
        /// </summary>
        [DataMember]
        public virtual int Validated { get; set; }
    }
}
