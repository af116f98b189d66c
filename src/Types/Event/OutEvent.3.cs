/*
 * Base event tagged with an OutEventType; the debugger view matches InEvent's format, so both
 * directions read alike.
 */
using SymeRo.AutoMAG.API.Enums;

using System.Diagnostics;

namespace SymeRo.AutoMAG.API.Types.Event
{
  [DebuggerDisplay("Id: {Id}; Rail: {RailId}; Type {MessageType}; Date: {Date}; Task Id: {AutoMAG_Task_Id};")]
  public class OutEvent : EventBase  {
    public virtual OutEventType MessageType { get; set; }
  }
}
