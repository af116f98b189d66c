/*
 * Tracks one attempt to move a container from one address to another, linking a string WmsTaskId
 * and an optional WcsTaskId with purpose, status and timestamps.
 */
using System;
using SymeRo.AutoMAG.API.Enums;

namespace SymeRo.AutoMAG.API.Types
{
	public sealed class MovementAttempt
	{
		public Guid Id { get; set; }

		public string WmsTaskId { get; set; }

		public Guid? WcsTaskId { get; set; }

		public MovementAttemptPurpose Purpose { get; set; }

		public MovementAttemptStatus Status { get; set; }

		public Address Source { get; set; }

		public Address Destination { get; set; }

		public Container Container { get; set; }

		public DateTime Created { get; set; }

		public DateTime Updated { get; set; }

		public DateTime? ContinuationDeadline { get; set; }

		/// <summary>
		/// True for Unknown, Active, AwaitingContinuation and Conflict, and false for any other
		/// status.
		/// </summary>
		public bool BlocksPlanning
		{
			get
			{
				if (Status != MovementAttemptStatus.Unknown && Status != MovementAttemptStatus.Active && Status != MovementAttemptStatus.AwaitingContinuation)
				{
					return Status == MovementAttemptStatus.Conflict;
				}
				return true;
			}
		}
	}
}
