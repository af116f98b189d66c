/*
 * Outcome of handling an event. Besides the constructors in EventErrorCode.cs, the static
 * factories give success, ignore, not supported, error, and ignore or success with a code. Every
 * factory call or property read builds a new object with Start stamped at that moment.
 */
using SymeRo.AutoMAG.API.Enums;
using System;

namespace SymeRo.AutoMAG.API.Types.Event
{
    public partial class EventResult
    {
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Local time from DateTime.Now; End and Time keep their defaults until a caller sets them.
        /// </summary>
        public DateTime Start { get; set; } = DateTime.Now;

        public DateTime End { get; set; }

        public long Time { get; set; }

        /// <summary>
        /// A new object on each read, so changing one result never alters another.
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

        /// <summary>
        /// The enum overload stores the enum's numeric value, so both overloads fill the same
        /// ErrorCode field.
        /// </summary>
        public static EventResult Error(InEventErrorCode code, string message) => new()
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

        public static EventResult IgnoreWithCode(InEventErrorCode code, string message) => new()
        {
            State = EventState.Ignore,
            ErrorCode = (int)code,
            ErrorMessage = message
        };

        public static EventResult SuccessWithCode(InEventErrorCode code, string message) => new()
        {
            State = EventState.Processed,
            ErrorCode = (int)code,
            ErrorMessage = message
        };
    }
}
