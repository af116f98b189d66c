/*
 * Declares an outgoing event record that extends EventBase with a single message-type field.
 */
using System;
using SymeRo.AutoMAG.API.Enums;

namespace SymeRo.AutoMAG.API.Types.Event
{

    /// <summary>
    /// The debugger text reads members inherited from EventBase.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Id: {Id}; Rail: {RailId}; Type {MessageType}; Date: {Date}; Task Id: {AutoMAG_Task_Id};")]
    public partial class OutEvent : EventBase
    {
        /// <summary>
        /// Gets or sets the type of the message specifying the processing type of the event
        /// </summary>
        public virtual OutEventType MessageType { get; set; }
    }
}
