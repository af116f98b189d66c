using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.ServiceModel;
using System.Runtime.Serialization;
using SymeRo.AutoMAG.API.Enums;

namespace SymeRo.AutoMAG.API.Types {
    [DataContract]
    [System.Diagnostics.DebuggerDisplay("MHA:{MHA};R:{RackId};R:{RailId};E:{ElementId};B:{BlockId};L:{Level};S:{Span};P:{Position}")]
    public class Address : RackPosition, ICloneable {
        [DataMember]
        public virtual string MHA { get; set; }
        [DataMember]
        public virtual string ElementId { get; set; }
        [DataMember]
        public virtual string RailId { get; set; }
        [DataMember]
        public virtual string MoverId { get; set; }
        [DataMember]
        public virtual string Message { get; set; }
        /// <summary>
        /// A rack address needs both rack and block ids plus a nonzero level or span; failing that,
        /// an MHA makes it a control point.
        /// </summary>
        public virtual AddressType Type {
            get {
                if (!string.IsNullOrEmpty(RackId) && !string.IsNullOrEmpty(BlockId)) {
                    if (Level > 0 || Span > 0) {
                        return AddressType.Rack;
                    }
                }
                if (!string.IsNullOrEmpty(MHA)) {
                    return AddressType.ControlPoint;
                }
                return AddressType.Unknown;
            }
        }

        /// <summary>
        /// Rack addresses print as rack/level/block/span with a two-digit level and four-digit
        /// span, e.g. A/03/B1/0012, the form FromString parses back.
        /// </summary>
        public override string ToString() {
            if (!string.IsNullOrEmpty(RackId) && !string.IsNullOrEmpty(BlockId)) {
                if (Level > 0 || Span > 0) {
                    return $"{RackId}/{Level.ToString("D2")}/{BlockId}/{Span.ToString("D4")}";
                }
            }
            if (!string.IsNullOrEmpty(MHA)) {
                return MHA;
            }
            if (!string.IsNullOrEmpty(ElementId)) {
                return ElementId;
            }
            // Fallback dump uses the same keys as ParseComplexFormat, where R and E each appear
            // twice: rack then rail, element then mover.
            return $"MHA:{MHA};R:{RackId};R:{RailId};E:{ElementId};E:{MoverId};B:{BlockId};L:{Level};S:{Span};P:{Position}";
        }

        /// <summary>
        /// Blank input returns null, or throws when throwIfInvalid is set; text matching neither
        /// format becomes a control point address with that text as MHA.
        /// </summary>
        public static Address FromString(string address, bool throwIfInvalid = false) {
            if (String.IsNullOrWhiteSpace(address)) {
                if (throwIfInvalid) {
                    throw new ArgumentNullException("address");
                } else {
                    return null;
                }
            }

            // Handle the complex format: MHA:MHA2050;B:S4-6;L:0;S:0;P:;R:;R:;E:;E:
            // Check for key-value pairs format (contains semicolons and colons)
            if (address.Contains(";") && address.Contains(":")) {
                // Key-value input is parsed leniently and never throws, whatever throwIfInvalid
                // says.
                return ParseComplexFormat(address);
            }

            // Original format handling: RackId/Level/BlockId/Span
            Regex rackRegex = new Regex(@"^([^/]+)/(\d{2})/([^/]+)/(\d{4})$");
            Match match = rackRegex.Match(address);

            if (!match.Success) {
                return new Address { MHA = address };
            }

            string rackId = match.Groups[1].Value;
            int level;
            // The regex already guarantees digits, so these checks fail only in odd cases such as
            // non-ASCII digits.
            if (!int.TryParse(match.Groups[2].Value, out level)) {
                if (throwIfInvalid) {
                    throw new FormatException("Invalid format for level.");
                } else {
                    return null;
                }
            }

            string blockId = match.Groups[3].Value;
            int span;
            if (!int.TryParse(match.Groups[4].Value, out span)) {
                if (throwIfInvalid) {
                    throw new FormatException("Invalid format for span.");
                } else {
                    return null;
                }
            }
            return new Address { RackId = rackId, BlockId = blockId, Level = level, Span = span };
        }

        private static Address ParseComplexFormat(string address) {
            var parts = address.Split(';');
            var result = new Address();

            foreach (var part in parts) {
                if (string.IsNullOrWhiteSpace(part)) continue;

                // Split at the first colon only, so values may contain further colons.
                var keyValue = part.Split(new char[] { ':' }, 2);
                if (keyValue.Length < 2) continue;

                string key = keyValue[0];
                string value = keyValue[1];

                // R and E are skipped here because their meaning depends on order; they are read
                // by position below.
                switch (key) {
                    case "MHA":
                        result.MHA = value;
                        break;
                    case "B":
                        result.BlockId = value;
                        break;
                    case "L":
                        // Unparsable or empty numbers leave the field at its default rather than
                        // failing.
                        if (int.TryParse(value, out int level)) result.Level = level;
                        break;
                    case "S":
                        if (int.TryParse(value, out int span)) result.Span = span;
                        break;
                    case "P":
                        if (int.TryParse(value, out int position)) result.Position = position;
                        break;
                }
            }

            // Parse all R: and E: entries
            var rMatches = Regex.Matches(address, @"R:([^;]*)");
            // First R is the rack id, second the rail id, matching the order ToString writes them.
            if (rMatches.Count >= 1) result.RackId = rMatches[0].Groups[1].Value;
            if (rMatches.Count >= 2) result.RailId = rMatches[1].Groups[1].Value;

            var eMatches = Regex.Matches(address, @"E:([^;]*)");
            // First E is the element id, second the mover id.
            if (eMatches.Count >= 1) result.ElementId = eMatches[0].Groups[1].Value;
            if (eMatches.Count >= 2) result.MoverId = eMatches[1].Groups[1].Value;

            return result;
        }

        /// <summary>
        /// Creates a copy of the current address object, preserving type Address.
        /// </summary>
        /// <returns>A new address which is a copy of the current address object.</returns>
        public Address CloneTyped() {
            // Copy goes through the explicit interface member so the field list lives in one
            // place.
            return ((ICloneable)this).Clone() as Address;
        }
        /// <summary>
        /// Creates a copy of the current address object.
        /// </summary>
        /// <returns>A new address which is a copy of the current address object.</returns>
        object ICloneable.Clone() {
            // Copies every stored property; strings are shared, which is harmless since they are
            // immutable.
            return new Address {
                MHA = MHA,
                ElementId = ElementId,
                RailId = RailId,
                MoverId = MoverId,
                RackId = RackId,
                Level = Level,
                Span = Span,
                Position = Position,
                BlockId = BlockId,
                Message = Message
            };
        }
    }

}
