/*
 * Describes a location as either a rack slot or a control point. It converts to and from text: a
 * short slash form for rack slots, the MHA or ElementId alone, or a labelled fallback that
 * ParseComplexFormat reads back. It also offers typed cloning and two string keys built from its
 * fields.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using SymeRo.AutoMAG.API.Enums;
namespace SymeRo.AutoMAG.API.Types
{
	[DataContract]
	[System.Diagnostics.DebuggerDisplay("MHA:{MHA};R:{RackId};R:{RailId};E:{ElementId};B:{BlockId};L:{Level};S:{Span};P:{Position}")]
	public partial class Address : RackPosition, ICloneable
	{
		/// <summary>
		/// The ASCII unit separator, placed between the parts of both keys.
		/// </summary>
		private const string KeySeparator = "\u001f";

		[DataMember]
		public virtual string ElementId { get; set; }

		[DataMember]
		public virtual string RailId { get; set; }

		[DataMember]
		public virtual string MoverId { get; set; }

		[DataMember]
		public virtual string Message { get; set; }

		/// <summary>
		/// Rack form pads level to 2 and span to 4 digits: rack "A", level 3, block "B", span 7
		/// prints "A/03/B/0007". The fallback repeats the R and E labels: the first R is RackId and
		/// the second RailId, and the first E is ElementId and the second MoverId, the order
		/// ParseComplexFormat relies on.
		/// </summary>
		public override string ToString()
		{
			if (!string.IsNullOrEmpty(RackId) && !string.IsNullOrEmpty(BlockId) && (Level > 0 || Span > 0))
			{
				return RackId + "/" + Level.ToString("D2") + "/" + BlockId + "/" + Span.ToString("D4");
			}
			if (!string.IsNullOrEmpty(MHA))
			{
				return MHA;
			}
			if (!string.IsNullOrEmpty(ElementId))
			{
				return ElementId;
			}
			return string.Format("MHA:{0};R:{1};R:{2};E:{3};E:{4};B:{5};L:{6};S:{7};P:{8}", MHA, RackId, RailId, ElementId, MoverId, BlockId, Level, Span, Position);
		}

		/// <summary>
		/// Parts without a ':' and unknown labels are skipped, and numbers that fail to parse leave
		/// the field at its default.
		/// </summary>
		private static Address ParseComplexFormat(string address)
		{
			Address result = new Address();
			string[] parts = address.Split(';');
			foreach (string part in parts)
			{
				// Splits only at the first ':', so a value may itself contain colons.
				string[] pair = part.Split(':', 2);
				if (pair.Length < 2)
				{
					continue;
				}
				string key = pair[0];
				string value = pair[1];
				switch (key)
				{
				case "MHA":
					result.MHA = value;
					break;
				case "B":
					result.BlockId = value;
					break;
				case "L":
				{
					if (int.TryParse(value, out var level))
					{
						result.Level = level;
					}
					break;
				}
				case "S":
				{
					if (int.TryParse(value, out var span))
					{
						result.Span = span;
					}
					break;
				}
				case "P":
				{
					if (int.TryParse(value, out var position))
					{
						result.Position = position;
					}
					break;
				}
				}
			}
			// R and E occur twice, so the switch ignores them and their order of appearance picks
			// the field.
			MatchCollection rackMatches = Regex.Matches(address, "R:([^;]*)");
			if (rackMatches.Count >= 1)
			{
				result.RackId = rackMatches[0].Groups[1].Value;
			}
			if (rackMatches.Count >= 2)
			{
				result.RailId = rackMatches[1].Groups[1].Value;
			}
			MatchCollection elementMatches = Regex.Matches(address, "E:([^;]*)");
			if (elementMatches.Count >= 1)
			{
				result.ElementId = elementMatches[0].Groups[1].Value;
			}
			if (elementMatches.Count >= 2)
			{
				result.MoverId = elementMatches[1].Groups[1].Value;
			}
			return result;
		}

		/// <summary>
		/// Leaves out position, ElementId, MoverId and MHA, so addresses that differ only in those
		/// share a key. A null id and an empty id give the same part, and invariant culture keeps
		/// the digits stable. Rack "A", no rail, block "B", level 3, span 7 gives "A", "", "B",
		/// "3", "7" joined by the separator.
		/// </summary>
		public string ToLocationKey()
		{
			return string.Join(KeySeparator, new string[]
			{
				RackId ?? string.Empty,
				RailId ?? string.Empty,
				BlockId ?? string.Empty,
				Level.ToString(CultureInfo.InvariantCulture),
				Span.ToString(CultureInfo.InvariantCulture)
			});
		}

		/// <summary>
		/// Every field except Message, in a fixed order; a null Position becomes an empty part.
		/// </summary>
		public string ToIdentityKey()
		{
			string[] parts = new string[]
			{
				RackId ?? string.Empty,
				RailId ?? string.Empty,
				BlockId ?? string.Empty,
				Level.ToString(CultureInfo.InvariantCulture),
				Span.ToString(CultureInfo.InvariantCulture),
				Position?.ToString(CultureInfo.InvariantCulture) ?? string.Empty,
				ElementId ?? string.Empty,
				MoverId ?? string.Empty,
				MHA ?? string.Empty
			};
			return string.Join(KeySeparator, parts);
		}
	}
}
