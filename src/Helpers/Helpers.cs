/*
 * Formats storage bin codes.
 */
using SymeRo.AutoMAG.API.Types;
using SymeRo.AutoMAG.API.Types.Structure.VectorMap;
using SymeRo.AutoMAG.API.Types.Structure;

namespace SymeRo.AutoMAG.API.Helpers {
    public static class Helpers {
        public static string GetBinCode(string rackId, string blockId, int level, int span) {
            // Level is padded to two digits and span to four: rack R1, block B, level 3, span 12
            // gives R1/03/B/0012.
            return $"{rackId}/{level:D2}/{blockId}/{span:D4}";
        }
    }
}
