/*
 * EventBase subtype that adds a MessageType of InEventType, with a debugger display of id, rail,
 * type, date and task id.
 */
using SymeRo.AutoMAG.API.Enums;
using System;

namespace SymeRo.AutoMAG.API.Types.Event
{
    [System.Diagnostics.DebuggerDisplay("Id: {Id}; Rail: {RailId}; Type {MessageType}; Date: {Date}; Task Id: {AutoMAG_Task_Id};")]
    public partial class InEvent : EventBase
    {
        public virtual InEventType MessageType { get; set; }
    }
}
