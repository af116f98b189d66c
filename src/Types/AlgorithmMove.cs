/*
 * One planned move as a data contract: task type, source and destination addresses, the container,
 * and the movement attempt it belongs to, if any. ToString shows each address in its own ToString
 * form.
 */
using System;
using System.Runtime.Serialization;
using SymeRo.AutoMAG.API.Enums;
namespace SymeRo.AutoMAG.API.Types
{
	[DataContract]
	[System.Diagnostics.DebuggerDisplay("[T:{TaskType};S:{Source};D:{Destination};C:{Container}]")]
	public class AlgorithmMove
	{
		[DataMember]
		public virtual TransportTaskType TaskType { get; set; }

		[DataMember]
		public virtual Address Source { get; set; }

		[DataMember]
		public virtual Address Destination { get; set; }

		[DataMember]
		public virtual Container Container { get; set; }

		[DataMember]
		public virtual Guid? MovementAttemptId { get; set; }

		public override string ToString()
		{
			return string.Format("[T:{0};S:{1};D:{2};C:{3}]", TaskType, Source, Destination, Container);
		}
	}
}
