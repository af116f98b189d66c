using SymeRo.AutoMAG.API.Enums;

using System;

namespace SymeRo.AutoMAG.API.Types.Event
{
  /// <summary>
  /// Common record for in and out events. The numbered int and string values are generic slots
  /// whose meaning depends on the message type.
  /// </summary>
  public class EventBase
  {
    public virtual Guid Id { get; set; }

    public virtual long AutoMAG_Task_Id { get; set; }

    public virtual string RailId { get; set; }

    public virtual int? IntValue1 { get; set; }

    public virtual int? IntValue2 { get; set; }

    public virtual int? IntValue3 { get; set; }

    public virtual int? IntValue4 { get; set; }

    public virtual int? IntValue5 { get; set; }

    public virtual string StringValue1 { get; set; }

    public virtual string StringValue2 { get; set; }

    public virtual string StringValue3 { get; set; }

    public virtual string StringValue4 { get; set; }

    public virtual string StringValue5 { get; set; }

    public virtual EventState State { get; set; }

    public virtual DateTime Date { get; set; }

    public virtual int ErrorCode { get; set; }

    public virtual string ErrorMessage { get; set; }
    
    public virtual EventResult Result { get; set; }
  }

  public class EventResult
  {
    /// <summary>
    /// Taken in local time when the instance is built, that is when a factory below is called.
    /// </summary>
    public DateTime Start { get; set; } = DateTime.Now;

    /// <summary>
    /// Private so that results are built only through the factories below.
    /// </summary>
    private EventResult()
    {
    }

    public EventState State { get; set; }

    public int ErrorCode { get; set; }
    
    public string ErrorMessage { get; set; }

    public DateTime End { get; set; }

    public long Time { get; set; }

    /// <summary>
    /// Each access builds a new instance with its own Start, so results are never shared between
    /// events.
    /// </summary>
    public static EventResult Success => new() { State = EventState.Processed };
    public static EventResult Ignore => new() { State = EventState.Ignore };
    public static EventResult NotSupported => new() { State = EventState.NotSupported };

    public static EventResult Error(int code, string message) => new()
    {
      State = EventState.Error,
      ErrorCode = code,
      ErrorMessage = message
    };

    public static EventResult Error(Enums.InEventErrorCode code, string message) => new()
    {
      State = EventState.Error,
      ErrorCode = (int)code,
      ErrorMessage = message
    };

    public static EventResult IgnoreWithCode(int code, string message) => new()
    {
      State = EventState.Ignore,
      ErrorCode = code,
      ErrorMessage = message
    };

    public static EventResult IgnoreWithCode(Enums.InEventErrorCode code, string message) => new()
    {
      State = EventState.Ignore,
      ErrorCode = (int)code,
      ErrorMessage = message
    };

    /// <summary>
    /// Reports success but still carries a code and message.
    /// </summary>
    public static EventResult SuccessWithCode(Enums.InEventErrorCode code, string message) => new()
    {
      State = EventState.Processed,
      ErrorCode = (int)code,
      ErrorMessage = message
    };
  }
}
