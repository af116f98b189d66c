/*
 * Position event data contract that records where a rack element sits on a rail, the container it
 * relates to and the task behind it. Every member is serialized through DataContract, and the
 * class has no logic.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using SymeRo.AutoMAG.API.Enums;

namespace SymeRo.AutoMAG.API.Types.Event {
    /// <summary>
    /// The debugger view shows the rack/rail/element path, position and container code, so events
    /// can be told apart in a watch window.
    /// </summary>
    [DebuggerDisplay(
        "Id: {RackId} / {RailId} / {ElementId}; Position: {Position}; Code: {ContainerCode};"
    )]
    [DataContract]
    public partial class PosEvent {
        /// <summary>
        /// Nullable, so it stays null when the sender assigns no identifier.
        /// </summary>
        [DataMember] public virtual Guid? Id { get; set; }
        [DataMember] public virtual PosEventType Type { get; set; }
        [DataMember] public virtual string RackId { get; set; }
        [DataMember] public virtual string RailId { get; set; }

        /// <summary>
        /// Gets or sets the unique identifier of the element (lift, mover or sattelite)
        /// </summary>
        [DataMember] public virtual string ElementId { get; set; }
        [DataMember] public virtual string BlockId { get; set; }

        /// <summary>
        /// Gets or sets the position of the element (lift, mover, sattelite, container) on the rail
        /// </summary>
        [DataMember] public virtual double Position { get; set; }
        /// <summary>
        /// Optional second position value that is null when not supplied, unlike Position, which
        /// defaults to 0.
        /// </summary>
        [DataMember] public virtual double? Aux_Position { get; set; }
        [DataMember] public virtual DateTime Date { get; set; }
        [DataMember] public virtual string ContainerType { get; set; }
        /// <summary>
        /// The internal task identifier is a nullable Guid, while ExtTaskId below is a free-form
        /// string.
        /// </summary>
        [DataMember] public virtual Guid? TaskId { get; set; }
        [DataMember] public virtual string ExtTaskId { get; set; }
    }
}
