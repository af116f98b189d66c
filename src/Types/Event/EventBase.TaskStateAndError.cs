/*
 * Adds task, rail, state, timestamp and error fields to the shared event base class. IntValue1 and
 * IntValue3 are nullable so an event can leave them unset, while ErrorCode is a plain int and so
 * defaults to zero.
 */
using SymeRo.AutoMAG.API.Enums;

using System;

namespace SymeRo.AutoMAG.API.Types.Event
{
  public partial class EventBase
  {

    public virtual long AutoMAG_Task_Id { get; set; }

    public virtual string RailId { get; set; }

    public virtual int? IntValue1 { get; set; }

    public virtual int? IntValue3 { get; set; }

    public virtual string StringValue4 { get; set; }

    public virtual string StringValue5 { get; set; }

    public virtual EventState State { get; set; }

    public virtual DateTime Date { get; set; }

    public virtual int ErrorCode { get; set; }

    public virtual string ErrorMessage { get; set; }
  }

}
