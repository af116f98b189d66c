/*
 * Checks the rack structure model on the rack from TestRacks: rails chained to blocks by side, the
 * vector map of cells, the address list, and conversion between controller and rack addresses. It
 * also covers a rail that lists one block on both sides, a Zikoo rail with a buffered lift, and a
 * bin whose depth table is empty.
 */
using System.Linq;
using SymeRo.AutoMAG.API.Addressing;
using SymeRo.AutoMAG.API.Enums;
using SymeRo.AutoMAG.API.Types;
using SymeRo.AutoMAG.API.Types.Structure;
using SymeRo.AutoMAG.API.Types.Structure.Variants.Zikoo;
using SymeRo.AutoMAG.API.Types.Structure.VectorMap;
using Xunit;

namespace SymeRo.AutoMAG.API.Tests
{
    public class StructureTests
    {
        [Fact]
        public void ChainingLinksRailsToBlocksByTheirSide()
        {
            var rack = TestRacks.Simple();
            // After chaining, L1 is the high rail of B1, which is on its side A, and the low rail
            // of B2, which is on its side B.
            rack.ChainBlocksAndRails();
            var rail = rack.GetRail("L1");
            Assert.Same(rail, rack["B1"].HighRail);
            Assert.Same(rail, rack["B2"].LowRail);
            Assert.Equal(BlockSide.B, rail.GetSide("B2"));
            // Side A of L1 is B1, which has level 2 and span 3; no block has level 5, so resolving
            // it throws.
            Assert.Equal("B1", rail.ResolveBlockId(BlockSide.A, 2, 3));
            Assert.Throws<AutoMAGException>(() => rail.ResolveBlockId(BlockSide.A, 5, 1));
            // Mover M1 is expected to list levels 0, 1 and 2.
            Assert.Equal(new[] { 0, 1, 2 }, rail.GetMover("M1").Levels);
        }

        [Fact]
        public void BlockOnBothSidesOfARailIsRejected()
        {
            var rack = TestRacks.Simple();
            // B1 now appears on both sides of L1, which chaining rejects.
            rack.Rails[0].BlockB = new[] { "B2", "B1" };
            Assert.Throws<RackConfigurationException>(() => rack.ChainBlocksAndRails());
        }

        [Fact]
        public void VectorMapDrawsEveryBinPositionOfBothBlocksAndTheRail()
        {
            var map = TestRacks.Simple().BuildVectorMap();
            // One cell per position: 2 blocks x 2 levels x 3 spans x depth 3.
            var bins = map.Where(x => x.Element.Type == StructureType.Bin).ToList();
            Assert.Equal(36, bins.Count);
            Assert.Contains(map, x => x.Element.Type == StructureType.Rail);
            Assert.Contains(map, x => x.Element.Type == StructureType.Lift);
            // Each block takes its own three rows, and no two cells share a place.
            Assert.Equal(6, bins.Select(x => x.Y).Distinct().Count());
            Assert.Equal(36, bins.Select(x => (x.X, x.Y, x.Z)).Distinct().Count());

            // A Zikoo rail with level 2 and a lift with Buffer 1 but no nodes is still expected to
            // yield a Buffer cell whose block id is ZL_2_0.
            var zikoo = new Rack { Id = "Z", Rails = new Rail[] { new ZikooRail { Id = "ZR", ZikooLevels = new[] { new ZikooLvl { Level = 2 } },
                ZikooLifts = new[] { new ZikooLift { Id = "ZL", Buffer = 1, Nodes = new ZikoLiftNode[0] } } } } };
            Assert.Contains(zikoo.BuildVectorMap(), x => x.Element.Type == StructureType.Buffer && x.Element.BlockId == "ZL_2_0");
        }

        [Fact]
        public void AddressesListMoversAndEveryBin()
        {
            var addresses = TestRacks.Simple().EnumerateAddresses().ToList();
            Assert.Contains(addresses, a => a.MoverId == "M1");
            // Each of the 12 bins (2 blocks x 2 levels x 3 spans) gives one rack address, and
            // depth adds none.
            Assert.Equal(12, addresses.Count(a => a.Type == AddressType.Rack));
        }

        [Fact]
        public void ResolverConvertsBetweenControllerAndRackForms()
        {
            var resolver = new AddressResolver(TestRacks.Simple());
            // Side B of L1 is B2, so this controller address resolves to rack R1, rail L1 and
            // block B2, and Position 1 is kept.
            var address = resolver.FromMfc(new MfcAddress { Side = BlockSide.B, Level = 2, Span = 3, Position = 1 });
            Assert.Equal(("R1", "L1", "B2", 1), (address.RackId, address.RailId, address.BlockId, address.Position));

            var back = resolver.ToMfc(address);
            // ToMfc reverses the conversion, giving side B, level 2 and span 3.
            Assert.Equal((BlockSide.B, 2, 3), (back.Side, back.Level, back.Span));
        }

        [Fact]
        public void ResolverRejectsUnknownCoordinatesAndOtherRacks()
        {
            var resolver = new AddressResolver(TestRacks.Simple());
            // Level 3 does not exist, R2 is not the resolver's rack, and B9 is not a block of L1;
            // each case throws AddressResolutionException.
            Assert.Throws<AddressResolutionException>(() => resolver.FromMfc(new MfcAddress { Side = BlockSide.A, Level = 3, Span = 1 }));
            Assert.Throws<AddressResolutionException>(() => resolver.ToMfc(new Address { RackId = "R2", BlockId = "B1", Level = 1, Span = 1 }));
            Assert.Throws<AddressResolutionException>(() => resolver.GetSide("L1", "B9"));
        }

        [Fact]
        public void BinMaxDepthToleratesAnEmptyDepthTable()
        {
            // With an empty Depths array, MaxDepth falls back to DefaultDepth 2; with an entry of
            // depth 5 it becomes 5, above the default.
            var bin = new Bin { DefaultDepth = 2, Depths = new BinDepth[0] };
            Assert.Equal(2, bin.MaxDepth);
            bin.Depths = new[] { new BinDepth { ContainerType = "S", Depth = 5 } };
            Assert.Equal(5, bin.MaxDepth);
        }
    }
}
