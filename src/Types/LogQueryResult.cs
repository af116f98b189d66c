/*
 * One page of log entries with paging counters, as an ordered data contract; Items starts as an
 * empty array, not null.
 */
using System.Runtime.Serialization;

namespace SymeRo.AutoMAG.API.Types
{
	[DataContract]
	public class LogQueryResult
	{
		[DataMember(Order = 1)]
		public LogEntryDto[] Items { get; set; } = System.Array.Empty<LogEntryDto>();

		[DataMember(Order = 2)]
		public int Page { get; set; }

		[DataMember(Order = 3)]
		public int PageSize { get; set; }

		[DataMember(Order = 4)]
		public int TotalCount { get; set; }

		[DataMember(Order = 5)]
		public int TotalPages { get; set; }
	}
}
