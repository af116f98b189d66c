/*
 * Drives RackState against the fixed rack from TestRacks. Containers are added through rail L1 and
 * read back, bins refuse overfilling and a second type, algorithm moves of each kind update one or
 * more states, and clones, diffs and duplicate searches keep states apart. Each test builds a
 * fresh empty state, so nothing carries from one test to the next.
 */
using System.Linq;
using SymeRo.AutoMAG.API.Enums;
using SymeRo.AutoMAG.API.Types;
using Xunit;

namespace SymeRo.AutoMAG.API.Tests
{
    public class RackStateTests
    {
        /// <summary>
        /// Code is the id with -code appended, and the type defaults to P, so most tests store only
        /// one type.
        /// </summary>
        private static Container C(string id, string type = "P") => new Container { Id = id, Code = id + "-code", Type = type };

        [Fact]
        public void ContainersStoredFromTheRailAreReadBackAsContent()
        {
            var rack = TestRacks.Simple();
            var state = RackState.CreateEmpty(rack);
            // Add takes level, span, block and the entry rail, so both containers go to level 1,
            // span 2 of B1.
            Assert.True(state.Add(rack, 1, 2, "B1", C("X"), "L1"));
            Assert.True(state.Add(rack, 1, 2, "B1", C("Y"), "L1"));

            var content = state.GetContent(rack);
            Assert.Equal(2, content.Length);
            // B1 lies on side A of L1, so L1 is its high rail and containers are stacked at the end.
            Assert.Equal("Y", state.GetContainer(rack, new Address { RackId = "R1", BlockId = "B1", Level = 1, Span = 2, RailId = "L1" }).Id);
            Assert.True(state.IsInStock(rack, "X"));
            Assert.True(state.IsAvailable(rack, "Y", "L1"));
            // The bin is three deep and holds two containers, so one place is left.
            Assert.Equal(1, state.GetSpaceLeft(rack, 1, 2, "B1", "L1"));
        }

        [Fact]
        public void FullBinRefusesAnotherContainer()
        {
            var rack = TestRacks.Simple();
            var state = RackState.CreateEmpty(rack);
            // Three containers fill the depth-3 bin; after that CanStore answers false and Add
            // throws instead of returning false.
            for (int i = 0; i < 3; i++) state.Add(rack, 1, 1, "B2", C("C" + i), "L1");
            Assert.True(state.IsFull(rack, 1, 1, "B2"));
            Assert.False(state.CanStore(rack, C("Z"), 1, 1, "B2", "L1"));
            Assert.Throws<AutoMAGException>(() => state.Add(rack, 1, 1, "B2", C("Z"), "L1"));
        }

        [Fact]
        public void ContainerOfAnotherTypeCannotShareABin()
        {
            var rack = TestRacks.Simple();
            var state = RackState.CreateEmpty(rack);
            state.Add(rack, 2, 3, "B1", C("X", "P"), "L1");
            // A bin holding a P container refuses a Q but still takes another P.
            Assert.False(state.CanStore(rack, C("Y", "Q"), 2, 3, "B1", "L1"));
            Assert.True(state.CanStore(rack, C("Y", "P"), 2, 3, "B1", "L1"));
        }

        [Fact]
        public void LoadPlacesTheCarriedContainerAndUnloadRemovesIt()
        {
            var rack = TestRacks.Simple();
            var state = RackState.CreateEmpty(rack);

            // The load starts at lift LF1, not at a bin, so the container comes from the move
            // itself.
            var load = new AlgorithmMove
            {
                TaskType = TransportTaskType.Load,
                Container = C("X"),
                Source = new Address { RackId = "R1", RailId = "L1", ElementId = "LF1" },
                Destination = new Address { RackId = "R1", BlockId = "B2", Level = 2, Span = 3, RailId = "L1" }
            };
            Assert.True(state.ApplyState(rack, load));
            var moved = state.GetContent(rack).Single();
            Assert.Equal(("X", "B2", 2, 3), (moved.Id, moved.BlockId, moved.Level, moved.Span));

            // The unload names no container; it takes what sits at the source, and its destination
            // is given only by the MHA.
            var unload = new AlgorithmMove
            {
                TaskType = TransportTaskType.Unload,
                Source = new Address { RackId = "R1", BlockId = "B2", Level = 2, Span = 3, RailId = "L1" },
                Destination = new Address { MHA = "OUT" }
            };
            Assert.True(state.ApplyState(rack, unload));
            Assert.False(state.IsInStock(rack, "X"));
        }

        [Fact]
        public void ReorganizeMoveEmptiesTheSource()
        {
            var rack = TestRacks.Simple();
            var state = RackState.CreateEmpty(rack);
            state.Add(rack, 1, 1, "B1", C("X"), "L1");

            // No container is given, so the one in the source bin is moved and the source is left
            // empty.
            var reorganize = new AlgorithmMove
            {
                TaskType = TransportTaskType.Reorganize,
                Source = new Address { RackId = "R1", BlockId = "B1", Level = 1, Span = 1, RailId = "L1" },
                Destination = new Address { RackId = "R1", BlockId = "B2", Level = 2, Span = 3 }
            };
            Assert.True(state.ApplyState(rack, reorganize));
            var moved = state.GetContent(rack).Single();
            Assert.Equal(("X", "B2", 2, 3), (moved.Id, moved.BlockId, moved.Level, moved.Span));
        }

        [Fact]
        public void TransferMoveLeavesSourceAndReachesDestinationRack()
        {
            var source = TestRacks.Simple();
            var destination = TestRacks.Simple();
            destination.Id = "R2";
            var other = TestRacks.Simple();
            other.Id = "R3";
            var sourceState = RackState.CreateEmpty(source);
            var destinationState = RackState.CreateEmpty(destination);
            var otherState = RackState.CreateEmpty(other);
            sourceState.Add(source, 1, 2, "B1", C("X"), "L1");

            var transfer = new AlgorithmMove
            {
                TaskType = TransportTaskType.TransferBetweenRacks,
                Container = C("X"),
                Source = new Address { RackId = "R1", BlockId = "B1", Level = 1, Span = 2, RailId = "L1" },
                Destination = new Address { RackId = "R2", BlockId = "B2", Level = 2, Span = 2, RailId = "L1" }
            };
            // The same move is applied to all three states. R1 loses X, R2 gains it, and R3, named
            // by neither address, still returns true and stays empty.
            Assert.True(sourceState.ApplyState(source, transfer));
            Assert.True(destinationState.ApplyState(destination, transfer));
            Assert.True(otherState.ApplyState(other, transfer));
            Assert.Empty(sourceState.GetContent(source));
            Assert.Empty(otherState.GetContent(other));
            var moved = destinationState.GetContent(destination).Single();
            // The moved content carries the destination rack id R2, not the source R1.
            Assert.Equal(("X", "R2", "B2", 2, 2), (moved.Id, moved.RackId, moved.BlockId, moved.Level, moved.Span));
        }

        [Fact]
        public void DiffAndCloneKeepStatesApart()
        {
            var rack = TestRacks.Simple();
            var before = RackState.CreateEmpty(rack);
            // The clone is changed after it is made while before must stay empty, so the clone may
            // not share bin contents with its source.
            var after = before.CloneTyped();
            after.Add(rack, 1, 1, "B1", C("X"), "L1");
            Assert.Empty(before.GetContent(rack));
            // Diff of after against before reports X, the container that only after holds.
            Assert.Contains(after.Diff(rack, before), x => x.Id == "X");
        }

        [Fact]
        public void DuplicateContainersAreReportedOnlyWhenSeenTwice()
        {
            var rack = TestRacks.Simple();
            var state = RackState.CreateEmpty(rack);
            state.Add(rack, 1, 1, "B1", C("X"), "L1");
            // A single copy of X is not a duplicate, so the list is empty; a second copy in B2
            // makes the search list both locations.
            Assert.Empty(state.FindDuplicateContainerLocations(rack, C("X")));
            state.Add(rack, 2, 1, "B2", C("X"), "L1");
            Assert.Equal(2, state.FindDuplicateContainerLocations(rack, C("X")).Count);
        }

        [Fact]
        public void MissingLevelThrowsWithFormattedMessage()
        {
            var state = RackState.CreateEmpty(TestRacks.Simple());
            // Indexing a block by a missing level throws with the block and level in the message;
            // passing false as the second index returns null instead.
            var ex = Assert.Throws<AutoMAGException>(() => state["B1"][9]);
            Assert.Equal("Level 9 does not exist in block B1", ex.Message);
            Assert.Null(state["B1"][9, false]);
            // An address whose span does not exist on the level yields null rather than throwing.
            Assert.Null(state[new Address { RackId = "R1", BlockId = "B1", Level = 1, Span = 9 }]);
        }
    }
}
