/*
 * Task state change record carried by DataContract; IsActive and Confirmed are integers rather
 * than booleans.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace SymeRo.AutoMAG.API.Types.Event {
    [DebuggerDisplay(
        "Id: {Id}; State: {State}; Date: {Date};"
    )]
    [DataContract]
    public class TaskStateEvent {
        [DataMember] public virtual Guid? Id { get; set; }
        [DataMember] public virtual TransportTaskState State { get; set; }
        /// <summary>
        /// The type sets no range on these integer flag values.
        /// </summary>
        [DataMember] public virtual int IsActive { get; set; }
        [DataMember] public virtual int Confirmed { get; set; }
        [DataMember] public virtual DateTime Date { get; set; }
    }
}
