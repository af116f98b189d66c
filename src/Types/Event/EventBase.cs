/*
 * Base record for events: an id, a task id defaulting to 0, a rail, five int and five string value
 * slots, state, date, error code and message, and an EventResult. It carries no serialization
 * attributes.
 */
using SymeRo.AutoMAG.API.Enums;
using System;

namespace SymeRo.AutoMAG.API.Types.Event
{
    public partial class EventBase
    {
        public virtual Guid Id { get; set; }

        public virtual int? IntValue2 { get; set; }

        public virtual int? IntValue4 { get; set; }

        public virtual int? IntValue5 { get; set; }

        public virtual string StringValue1 { get; set; }

        public virtual string StringValue2 { get; set; }

        public virtual string StringValue3 { get; set; }
        /// <summary>
        /// Kept apart from the State, ErrorCode and ErrorMessage properties above; nothing here
        /// copies values between them.
        /// </summary>
        public virtual EventResult Result { get; set; }

    }
}
