/*
 * One log line as a data contract with a fixed member order. Its text fields start as empty
 * strings, so a new entry holds no nulls until a caller assigns them.
 */
using System;
using System.Runtime.Serialization;

namespace SymeRo.AutoMAG.API.Types
{
	[DataContract]
	public class LogEntryDto
	{
		[DataMember(Order = 1)]
		public DateTime Date { get; set; }

		[DataMember(Order = 2)]
		public string Level { get; set; } = string.Empty;

		[DataMember(Order = 3)]
		public string Source { get; set; } = string.Empty;

		[DataMember(Order = 4)]
		public string Message { get; set; } = string.Empty;

		[DataMember(Order = 5)]
		public string Exception { get; set; } = string.Empty;

		[DataMember(Order = 6)]
		public string Raw { get; set; } = string.Empty;
	}
}
