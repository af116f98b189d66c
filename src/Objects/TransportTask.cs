/*
 * Flat record of one transport task. Source and destination appear both as MHA strings and as
 * side, level, span and position fields, next to status, priority, SSCC and pallet type. Each end
 * can also be read or written as one packed integer that stays in step with its side, level and
 * span fields. The packed forms and Task_Id are left out of JSON.
 */
using System;
using SymeRo.AutoMAG.API.Attributes;
using SymeRo.AutoMAG.API.Enums;
namespace SymeRo.AutoMAG.API.Objects
{
	public class TransportTask
	{
		public virtual long Commission { get; set; }

		public virtual TransportTaskType TaskType { get; set; }

		public virtual string RailId { get; set; }

		public virtual string SourceMHA { get; set; }

		public virtual string DestinationMHA { get; set; }

		public virtual short SourceLevel { get; set; }

		public virtual short SourceSpan { get; set; }

		public virtual int SourcePosition { get; set; }

		public virtual BlockSide SourceSide { get; set; }

		public virtual short DestinationLevel { get; set; }

		public virtual int DestinationPosition { get; set; }

		public virtual short DestinationSpan { get; set; }

		public virtual BlockSide DestinationSide { get; set; }

		public virtual TransportTaskState Status { get; set; }

		public virtual string SSCC { get; set; }

		public virtual short Priority { get; set; }

		[JsonIgnore]
		public virtual Guid? Task_Id { get; set; }

		public virtual string PaletType { get; set; }

		/// <summary>
		/// Only code in this assembly can set it.
		/// </summary>
		public string Message { get; internal set; }

		/// <summary>
		/// Reads as side*10000 + level*100 + span, keeping only the last two digits of level and
		/// span; side value 1, level 5 and span 12 give 10512.
		/// </summary>
		[JsonIgnore]
		public virtual int SourceCombined
		{
			get
			{
				return (int)SourceSide * 10000 + SourceLevel % 100 * 100 + SourceSpan % 100;
			}
			// Unpacks the same layout: 10512 gives span 12, level 5 and side 1, so a level or span
			// of 100 or more does not survive a round trip.
			set
			{
				SourceSpan = (short)(value % 100);
				SourceLevel = (short)(value / 100 % 100);
				SourceSide = (BlockSide)(value / 10000);
			}
		}

		/// <summary>
		/// Same packing and limits as SourceCombined, applied to the destination fields.
		/// </summary>
		[JsonIgnore]
		public virtual int DestinationCombined
		{
			get
			{
				return (int)DestinationSide * 10000 + DestinationLevel % 100 * 100 + DestinationSpan % 100;
			}
			set
			{
				DestinationSpan = (short)(value % 100);
				DestinationLevel = (short)(value / 100 % 100);
				DestinationSide = (BlockSide)(value / 10000);
			}
		}
	}
}
