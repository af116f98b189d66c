using SymeRo.AutoMAG.API.Types;
using SymeRo.AutoMAG.API.Types.Structure;
using SymeRo.AutoMAG.API.Types.Transport;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SymeRo.AutoMAG.API.Attributes;
using System.Runtime.Serialization;
using System.Diagnostics;
using SymeRo.AutoMAG.API.Enums;

namespace SymeRo.AutoMAG.API.Types
{
    /// <summary>
    /// Represents a trace log entry with full details.
    /// </summary>
    [DataContract]
    public class TraceEntry
    {
        /// <summary>
        /// Trace entry Id.
        /// </summary>
        [DataMember]
        public virtual Guid Id { get; set; }

        /// <summary>
        /// Date the trace entry was created.
        /// </summary>
        [DataMember]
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

    /// <summary>
    /// Represents a paginated result set of trace log entries from a query operation.
    /// </summary>
    [DataContract]
    public class TraceQueryResult
    {
        /// <summary>
        /// Trace entries of the result set.
        /// </summary>
        [DataMember]
        public TraceEntry[] Items { get; set; } = Array.Empty<TraceEntry>();

        /// <summary>
        /// Current page number.
        /// </summary>
        [DataMember]
        public int Page { get; set; }

        /// <summary>
        /// Page size limit for query.
        /// </summary>
        [DataMember]
        public int PageSize { get; set; }

        /// <summary>
        /// Total amount of results of the query.
        /// </summary>
        [DataMember]
        public int TotalCount { get; set; }

        /// <summary>
        /// Total number of pages of the resultset.
        /// </summary>
        [DataMember]
        public int TotalPages { get; set; }
    }
}
