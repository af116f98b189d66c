// Runs each job of the library once on a small rack built here: structure, addresses, rack state, events.
using System;
using System.Linq;
using SymeRo.AutoMAG.API;
using SymeRo.AutoMAG.API.Addressing;
using SymeRo.AutoMAG.API.Enums;
using SymeRo.AutoMAG.API.Types;
using SymeRo.AutoMAG.API.Types.Event;
using SymeRo.AutoMAG.API.Types.Structure;

// Rack R1: blocks B1 and B2 on both sides of rail L1, two levels of three bins, three deep.
Block NewBlock(string id, int order) => new Block
{
    Id = id,
    Order = order,
    Levels = Enumerable.Range(1, 2).Select(l => new Lvl
    {
        Level = l,
        Bins = Enumerable.Range(1, 3).Select(s => new Bin { Span = s, DefaultDepth = 3 }).ToArray()
    }).ToArray()
};
// Rack R2 is built the same, to receive a transfer between racks.
Rack NewRack(string id) => new Rack
{
    Id = id,
    Blocks = new[] { NewBlock("B1", 1), NewBlock("B2", 2) },
    Rails = new[]
    {
        new Rail
        {
            // L1 lists B1 on its side A and B2 on its side B; lift LF1 stands at span 0, below the
            // bin spans 1 to 3.
            Id = "L1", BlockA = new[] { "B1" }, BlockB = new[] { "B2" },
            Lifts = new[] { new Lift { Id = "LF1", Span = 0, Side = LiftSide.A } },
            Movers = new[] { new Mover { Id = "M1" } }
        }
    }
};
var rack = NewRack("R1");

Console.WriteLine("== Structure");
// Links the rails to their blocks. The next line reads HighRail and LowRail, and both are expected
// to be L1: B1 lies on side A of L1 and B2 on side B.
rack.ChainBlocksAndRails();
Console.WriteLine($"rail L1: high rail of B1 = {rack["B1"].HighRail.Id}, low rail of B2 = {rack["B2"].LowRail.Id}");
var map = rack.BuildVectorMap();
// For this shape the structure tests expect 36 bin cells, one per position: 2 blocks x 2 levels x
// 3 spans x depth 3.
Console.WriteLine($"vector map: {map.Count} cells, {map.Count(x => x.Element.Type == SymeRo.AutoMAG.API.Types.Structure.VectorMap.StructureType.Bin)} bin cells");
// The list holds the 12 rack addresses of the bins and also an address for mover M1.
var addresses = rack.EnumerateAddresses().ToList();
Console.WriteLine($"addresses: {addresses.Count}, first: {addresses.First()}");

Console.WriteLine("== Addresses");
var address = new Address { RackId = "R1", BlockId = "B2", Level = 2, Span = 3 };
// Formats as rack/level/block/span with level padded to two digits and span to four, giving
// R1/02/B2/0003; FromString reads the slash form back, while text such as MHA2050 comes back typed
// as a control point.
var text = address.ToString();
Console.WriteLine($"formatted: {text}; parsed back: {Address.FromString(text)}; control point: {Address.FromString("MHA2050").Type}");
var resolver = new AddressResolver(rack);
// B2 lies on side B of L1, so the controller form is side B, level 2, span 3, and FromMfc turns
// that back into rail L1 and block B2.
var mfc = resolver.ToMfc(address);
var resolved = resolver.FromMfc(mfc);
Console.WriteLine($"rack form {text} -> side {mfc.Side} level {mfc.Level} span {mfc.Span} -> rail {resolved.RailId} block {resolved.BlockId}");

Console.WriteLine("== Rack state");
// Each Add names level, then span, then block, then the entry rail, so X and Y fill spans 1 and 2
// of level 1 in B1.
var state = RackState.CreateEmpty(rack);
state.Add(rack, 1, 1, "B1", new Container { Id = "X", Code = "X-code", Type = "P" }, "L1");
state.Add(rack, 1, 2, "B1", new Container { Id = "Y", Code = "Y-code", Type = "P" }, "L1");
// Span 3 of level 1 in B1 is still empty and three deep, so a P container may go there.
Console.WriteLine($"can store a P at B1/1/3 from L1: {state.CanStore(rack, new Container { Id = "Z", Type = "P" }, 1, 3, "B1", "L1")}");
Console.WriteLine($"can get from B1/1/1 on L1: {state.CanGet(rack, 1, 1, "B1", null, "L1")}");
// The clone is kept apart from state, so the moves below leave it with X and Y still in B1.
var before = state.CloneTyped();
var moves = new[]
{
    new AlgorithmMove
    {
        // The reorganize move names no container, so the one in the source bin is moved, here X
        // from B1/1/1 to B2/2/3, and the source is left empty.
        TaskType = TransportTaskType.Reorganize,
        Source = new Address { RackId = "R1", BlockId = "B1", Level = 1, Span = 1, RailId = "L1" },
        Destination = new Address { RackId = "R1", BlockId = "B2", Level = 2, Span = 3 }
    },
    new AlgorithmMove
    {
        TaskType = TransportTaskType.Load,
        Container = new Container { Id = "L9", Code = "L9-code", Type = "P" },
        Source = new Address { RackId = "R1", RailId = "L1", ElementId = "LF1" },
        Destination = new Address { RackId = "R1", BlockId = "B2", Level = 1, Span = 1, RailId = "L1" }
    },
    new AlgorithmMove
    {
        TaskType = TransportTaskType.TransferBetweenRacks,
        Container = new Container { Id = "Y", Code = "Y-code", Type = "P" },
        Source = new Address { RackId = "R1", BlockId = "B1", Level = 1, Span = 2, RailId = "L1" },
        Destination = new Address { RackId = "R2", BlockId = "B2", Level = 2, Span = 2, RailId = "L1" }
    }
};
var rack2 = NewRack("R2");
// Applying the transfer to R1's state removes Y from B1/1/2, and applying it to this state places
// Y in R2 at B2/2/2, so each rack's state must be given the move.
var state2 = RackState.CreateEmpty(rack2);
// R2's state takes only the transfer, the move that reaches R2.
Console.WriteLine($"moves applied: R1 {state.ApplyState(rack, moves)}, transfer to R2 {state2.ApplyState(rack2, moves[2])}");
// Expected: X at R1/B2/2/3, the loaded L9 at R1/B2/1/1 and Y at R2/B2/2/2.
foreach (var c in state.GetContent(rack).Concat(state2.GetContent(rack2))) Console.WriteLine($"  {c.Id} at {c.RackId}/{c.BlockId}/{c.Level}/{c.Span}/{c.Position}");
// Prints 2 and True, since the clone was taken before any move.
Console.WriteLine($"clone taken before the moves still holds {before.GetContent(rack).Length} containers, X in B1: {before.GetContent(rack).Any(c => c.Id == "X" && c.BlockId == "B1")}");

Console.WriteLine("== A checked mistake");
try
{
    // B1/2/1 is three deep, so the first three adds fit and the fourth, F3, throws
    // AutoMAGException.
    for (int i = 0; i < 4; i++) state.Add(rack, 2, 1, "B1", new Container { Id = "F" + i, Type = "P" }, "L1");
}
catch (AutoMAGException e)
{
    Console.WriteLine($"fourth container into a bin three deep: {e.Message}");
}

Console.WriteLine("== Events");
var inEvent = new InEvent { Id = Guid.NewGuid(), MessageType = InEventType.CodeScan, RailId = "L1" };
// EventResult.Error sets State to Error and carries the given code and message; for NotFound the
// code reads as 64.
inEvent.Result = EventResult.Error(InEventErrorCode.NotFound, "Container X-code is not known.");
Console.WriteLine($"event {inEvent.MessageType} on {inEvent.RailId}: {inEvent.Result.State}, code {inEvent.Result.ErrorCode}, {inEvent.Result.ErrorMessage}");
