/*
 * Base location made of rack, block, level, span and an optional position, extended by Address and
 * RackContent. It can be cloned or turned into an Address that carries only these five fields.
 */
using System;
using System.Runtime.Serialization;
namespace SymeRo.AutoMAG.API.Types
{
	[DataContract]
	[System.Diagnostics.DebuggerDisplay("R:{RackId};B:{BlockId};L:{Level};S:{Span};P:{Position}")]
	public partial class RackPosition : ICloneable
	{
		[DataMember]
		public virtual string RackId { get; set; }

		[DataMember]
		public virtual int Span { get; set; }

		[DataMember]
		public virtual string BlockId { get; set; }

		/// <summary>
		/// The returned Address counts as a rack address only when RackId and BlockId are set and
		/// level or span is positive.
		/// </summary>
		public virtual Address ToAddress()
		{
			return new Address
			{
				RackId = RackId,
				Level = Level,
				Span = Span,
				Position = Position,
				BlockId = BlockId
			};
		}

		/// <summary>
		/// Always builds a plain RackPosition, so cloning a RackContent this way drops its content
		/// fields; Address implements the interface again with its own copy.
		/// </summary>
		object ICloneable.Clone()
		{
			return new RackPosition
			{
				RackId = RackId,
				Level = Level,
				Span = Span,
				Position = Position,
				BlockId = BlockId
			};
		}
	}
}
