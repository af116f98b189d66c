/*
 * Checks how Address converts to and from text and keys. The rack slash form round-trips; the
 * labelled form restores rail, element, mover and position; other text becomes a control point;
 * blank text gives null or throws. Position counts toward the identity key but not the location
 * key.
 */
using SymeRo.AutoMAG.API.Enums;
using SymeRo.AutoMAG.API.Types;
using Xunit;

namespace SymeRo.AutoMAG.API.Tests
{
    public class AddressTests
    {
        [Fact]
        public void RackAddressRoundTripsThroughSlashForm()
        {
            var a = new Address { RackId = "A", BlockId = "B", Level = 3, Span = 7 };
            // Level is padded to two digits and span to four, so level 3 and span 7 become 03 and
            // 0007.
            Assert.Equal("A/03/B/0007", a.ToString());
            var back = Address.FromString(a.ToString());
            Assert.Equal(AddressType.Rack, back.Type);
            Assert.Equal(("A", "B", 3, 7), (back.RackId, back.BlockId, back.Level, back.Span));
        }

        [Fact]
        public void LabelledFormReadsRackThenRailAndElementThenMover()
        {
            var a = new Address { RailId = "L1", MoverId = "M1", Level = 0, Span = 0, Position = 2 };
            var back = Address.FromString(a.ToString());
            // ElementId was never set but is expected to read back as an empty string, and with no
            // rack or block the type is Unknown.
            Assert.Equal(("L1", "", "M1", 2), (back.RailId, back.ElementId, back.MoverId, back.Position));
            Assert.Equal(AddressType.Unknown, back.Type);
        }

        [Fact]
        public void OtherTextIsAControlPointAndBlankIsNullOrThrows()
        {
            Assert.Equal(AddressType.ControlPoint, Address.FromString("MHA2050").Type);
            Assert.Null(Address.FromString(" "));
            // With true as the second argument, empty text throws ArgumentNullException instead of
            // returning null.
            Assert.Throws<System.ArgumentNullException>(() => Address.FromString("", true));
        }

        [Fact]
        public void LocationKeyIgnoresPositionButIdentityKeyDoesNot()
        {
            var a = new Address { RackId = "R", BlockId = "B", Level = 1, Span = 2, Position = 1 };
            var b = a.CloneTyped();
            b.Position = 2;
            // Only Position differs, so the location key stays equal while the identity key
            // changes.
            Assert.Equal(a.ToLocationKey(), b.ToLocationKey());
            Assert.NotEqual(a.ToIdentityKey(), b.ToIdentityKey());
        }
    }
}
