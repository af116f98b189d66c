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
	public partial class TransportTask
	{

		public virtual string RailId { get; set; }

		public virtual string DestinationMHA { get; set; }

		public virtual short SourceLevel { get; set; }

		public virtual short DestinationSpan { get; set; }

		public virtual string SSCC { get; set; }

		public virtual short Priority { get; set; }

		/// <summary>
		/// Only code in this assembly can set it.
		/// </summary>
		public string Message { get; internal set; }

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
