/*
 * Checks standalone helpers without building a rack. The tests cover how event results, packed
 * coordinates and containers are encoded and converted, and how a named lock holds back a second
 * thread. Most assertions pin exact values, so a change to any packing, padding or equality rule
 * fails here.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using SymeRo.AutoMAG.API.Enums;
using SymeRo.AutoMAG.API.Helpers;
using SymeRo.AutoMAG.API.Objects;
using SymeRo.AutoMAG.API.Types;
using SymeRo.AutoMAG.API.Types.Event;
using SymeRo.AutoMAG.API.Types.Structure.Variants.Zikoo;
using SymeRo.AutoMAG.API.Types.Structure.VectorMap;
using Xunit;

namespace SymeRo.AutoMAG.API.Tests
{
    public class HelpersTests
    {
        [Fact]
        public void EventResultsCarryStateAndCode()
        {
            var error = EventResult.Error(InEventErrorCode.NotFound, "missing");
            Assert.Equal((EventState.Error, 64, "missing"), (error.State, error.ErrorCode, error.ErrorMessage));
            // Success is expected to yield a distinct instance on each read, so results must not
            // be compared by reference.
            Assert.NotSame(EventResult.Success, EventResult.Success);
            Assert.Equal(EventState.Processed, EventErrorCode.NoError.State);
            Assert.Equal((int)OutEventErrorCode.FullChannel, EventErrorCode.OutEvent_FullChannel.ErrorCode);
            Assert.Equal(EventState.New, new EventResult().State);
        }

        [Fact]
        public void TransportTaskPacksSideLevelAndSpan()
        {
            var task = new TransportTask { SourceSide = BlockSide.B, SourceLevel = 5, SourceSpan = 12 };
            // Side B counts as 1 and the value is packed as side x 10000 + level x 100 + span: 1 x
            // 10000 + 5 x 100 + 12 = 10512.
            Assert.Equal(10512, task.SourceCombined);
            task.DestinationCombined = 307;
            // Unpacking 307 gives side 0, read as A, level 3 and span 7.
            Assert.Equal((BlockSide.A, (short)3, (short)7), (task.DestinationSide, task.DestinationLevel, task.DestinationSpan));
        }

        [Fact]
        public void ZikooSpanRoundTripsSignedHalves()
        {
            var span = ZikooSpan.Pack(1, -2);
            ZikooSpan.Unpack(span, out var x, out var y);
            Assert.Equal((1, -2), (x, y));
            // The first value fills the upper 16 bits and the second the lower: 3 x 65536 + 5 =
            // 196613; the signed round trip above keeps -2 in the lower half.
            Assert.Equal(196613, ZikooSpan.Pack(3, 5));
        }

        [Fact]
        public void PointsAreMeasuredAndNestedByZThenXThenY()
        {
            var points = new[] { new Vector3<string>("a", 1, 2, 3), new Vector3<string>("b", 4, 0, 3), new Vector3<string>("c", 1, 2, 3) };
            var box = points.Measure();
            // Position takes the smallest coordinate on each axis, giving (1, 0, 3) here; Size is
            // expected to be (4, 2, 3).
            Assert.Equal((1, 0, 3), (box.Position.X, box.Position.Y, box.Position.Z));
            Assert.Equal((4, 2, 3), (box.Size.X, box.Size.Y, box.Size.Z));
            // Lists are indexed by Z, then X, then Y. Points a and c share (1, 2, 3), and the test
            // expects c, the later point, in that slot.
            Assert.Equal("c", points.SortedZXYLists()[3][1][2]);
        }

        [Fact]
        public void BinCodePadsLevelAndSpan()
        {
            Assert.Equal("R1/03/B/0012", Helpers.Helpers.GetBinCode("R1", "B", 3, 12));
        }

        [Fact]
        public void ContainersConvertBetweenStateAndWireForms()
        {
            var rc = new RackContent { Id = "X", Code = "C", Type = "P" };
            Types.Transport.Container wire = rc.ToContainer();
            // A RackContent without a position converts to a transport container with Position -1.
            Assert.Equal(-1, wire.Position);
            Container back = wire;
            // Equality and hashing are expected to ignore Position, since a container with
            // Position 5 equals back and the HashSet keeps one entry.
            Assert.Equal(new Container { Id = "X", Code = "C", Type = "P", Position = 5 }, back);
            Assert.Single(new HashSet<Container> { back, new Container { Id = "X", Code = "C", Type = "P", Position = 5 } });
            var serializer = new DataContractSerializer(typeof(Container));
            var stream = new MemoryStream();
            serializer.WriteObject(stream, back);
            stream.Position = 0;
            var read = (Container)serializer.ReadObject(stream);
            // After the DataContractSerializer round trip, the copy must equal back and carry
            // Position -1.
            Assert.Equal((back, -1), (read, read.Position));
        }

        [Fact]
        public void UnknownAttemptStatusBlocksPlanning()
        {
            // Unknown and Conflict both hold planning back, while Completed does not.
            Assert.True(new MovementAttempt { Status = MovementAttemptStatus.Unknown }.BlocksPlanning);
            Assert.True(new MovementAttempt { Status = MovementAttemptStatus.Conflict }.BlocksPlanning);
            Assert.False(new MovementAttempt { Status = MovementAttemptStatus.Completed }.BlocksPlanning);
        }

        [Fact]
        public void ResourceLockExcludesTheSameNameInAnyCase()
        {
            var entered = 0;
            Task other;
            // The lock names differ only in case, so the task's lock must wait until this using
            // block disposes the outer lock.
            using (new ResourceLock("rack-R1"))
            {
                other = Task.Run(() => { using (new ResourceLock("RACK-r1")) Interlocked.Exchange(ref entered, 1); });
                // The 100 ms pause gives the task time to reach its lock, and entered still being
                // 0 shows that the task is held off.
                Thread.Sleep(100);
                Assert.Equal(0, Volatile.Read(ref entered));
            }
            // Once the outer lock is released the task gets in, so entered is 1 after waiting.
            other.Wait();
            Assert.Equal(1, entered);
        }
    }
}
