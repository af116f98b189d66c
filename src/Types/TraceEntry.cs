using System;

namespace SymeRo.AutoMAG.API.Types
{
    public class TraceEntry
    {
        /// <summary>
        /// Unique key of the trace entry. Date and the text fields may be left empty.
        /// </summary>
        public virtual Guid Id { get; set; }
        //
        // Summary:
        //     Date and time when entry was create.
        public DateTime? Date { get; set; }
        //
        // Summary:
        //     Name (type) of object which create the event.
        public virtual string Object { get; set; }
        //
        // Summary:
        //     Name of category for this event.
        public virtual string Category { get; set; }
        //
        // Summary:
        //     Event message/text.
        public virtual string Message { get; set; }
    }
}
