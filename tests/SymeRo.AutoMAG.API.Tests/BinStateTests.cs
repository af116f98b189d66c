/*
 * Exercises BinState on bins made by a helper that fills positions 1 to n in order. The tests
 * cover when a bin counts as mixed, adding at the front or the back, overflow without blocker
 * padding, removal that leaves only blockers, and the depth chosen by the first container's type.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SymeRo.AutoMAG.API.Types;
using SymeRo.AutoMAG.API.Types.Structure;
using Xunit;

namespace SymeRo.AutoMAG.API.Tests
{
    public class BinStateTests
    {
        private static BinState Bin(int depth, params string[] ids)
        {
            // Each container gets Position i + 1, so the ids fill the bin from position 1 with no
            // gaps.
            var bin = new BinState { Span = 1, CurrentDepth = depth, DefaultDepth = depth };
            for (int i = 0; i < ids.Length; i++) bin.Containers.Add(new Container { Id = ids[i], Position = i + 1, Type = "P" });
            return bin;
        }

        [Fact]
        public void MixedMeansTwoRealIdsWhateverTheBlockers()
        {
            // Blockers never count as a second id, so only two different real ids make a bin
            // mixed.
            Assert.False(Bin(3, "A", "A").IsMixed());
            Assert.False(Bin(3, "A", Container.BLOCKER).IsMixed());
            Assert.True(Bin(3, "A", "B").IsMixed());
            Assert.True(Bin(3, "A", "B", Container.BLOCKER).IsMixed());
        }

        [Fact]
        public void AddsAtEitherEndTakeTheNextFreePosition()
        {
            var bin = Bin(3, "A");
            // Moving A to position 2 frees position 1 for AddFirst and position 3 for AddLast,
            // which fills the depth-3 bin.
            bin.Containers[0].Position = 2;
            Assert.True(bin.AddFirst(new Container { Id = "F", Type = "P" }));
            Assert.True(bin.AddLast(new Container { Id = "L", Type = "P" }));
            Assert.Equal(1, bin.FirstContainer(false).Position);
            Assert.Equal("L", bin.LastContainer(false).Id);
            Assert.True(bin.IsFull);
            Assert.Throws<AutoMAGException>(() => bin.AddLast(new Container { Id = "X", Type = "P" }));
        }

        [Fact]
        public void OverflowingBinIsNotPaddedWithBlockers()
        {
            var bin = Bin(2, "A", "B");
            // Overflow is allowed here, so C is still stored, as the count of 3 below shows, but
            // AddLast returns false.
            Assert.False(bin.AddLast(new Container { Id = "C", Type = "P" }, allowOverflow: true));
            // The calls run on a task with a 5-second wait, so a call that blocks fails the test
            // instead of hanging it; neither call may pad the over-full bin.
            var padding = Task.Run(() => bin.BlockChannelLast() || bin.BlockChannelFirst());
            Assert.True(padding.Wait(5000));
            Assert.False(padding.Result);
            Assert.Equal(3, bin.Containers.Count);
        }

        [Fact]
        public void RemovingTheLastRealContainerEmptiesABlockedBin()
        {
            var bin = Bin(3, "A", Container.BLOCKER);
            // Removing A leaves only a blocker, and a bin holding only a blocker counts as empty.
            Assert.True(bin.RemoveFirst());
            Assert.True(bin.IsEmpty);
            Assert.False(new BinState { Containers = new List<Container>() }.RemoveLast());
        }

        [Fact]
        public void DepthFollowsTheTypeOfTheFirstContainer()
        {
            var bin = Bin(4, "A");
            // The depth table gives type P a depth of 2, which overrides the default of 4; with
            // one P inside, one place is free.
            bin.Depths = new[] { new BinDepth { ContainerType = "P", Depth = 2 } };
            Assert.Equal(1, bin.Free);
            Assert.Equal(2, bin.CurrentDepth);
        }
    }
}
