using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.ServiceModel;
using System.Runtime.Serialization;
using SymeRo.AutoMAG.API.Enums;

namespace SymeRo.AutoMAG.API.Types {
    public partial class Address : RackPosition, ICloneable {
        [DataMember]
        public virtual string MHA { get; set; }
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
