using System.Linq;
using SymeRo.AutoMAG.API.Enums;
using SymeRo.AutoMAG.API.Types.Structure;

namespace SymeRo.AutoMAG.API.Tests
{
    /// <summary>
    /// Rack R1: block B1 (side A of rail L1), block B2 (side B of L1), levels 1-2, spans 1-3, depth 3.
    /// L1 has one in/out lift at span 0, side A.
    /// </summary>
    internal static class TestRacks
    {
        public static Rack Simple()
        {
            return new Rack
            {
                Id = "R1",
                Blocks = new[] { NewBlock("B1", 1), NewBlock("B2", 2) },
                Rails = new[]
                {
                    new Rail
                    {
                        Id = "L1",
                        BlockA = new[] { "B1" },
                        BlockB = new[] { "B2" },
                        Lifts = new[] { new Lift { Id = "LF1", Span = 0, Side = LiftSide.A } },
                        Movers = new[] { new Mover { Id = "M1" } }
                    }
                }
            };
        }

        private static Block NewBlock(string id, int order)
        {
            return new Block
            {
                Id = id,
                Order = order,
                Levels = Enumerable.Range(1, 2).Select(l => new Lvl
                {
                    Level = l,
                    Bins = Enumerable.Range(1, 3).Select(s => new Bin { Span = s, DefaultDepth = 3 }).ToArray()
                }).ToArray()
            };
        }
    }
}
