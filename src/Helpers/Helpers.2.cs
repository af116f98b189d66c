/*
 * Formats storage locations as slash-separated bin code strings.
 */
namespace SymeRo.AutoMAG.API.Helpers
{
  public static class Helpers
  {
    public static string GetBinCode( string rackId, string blockId, int level, int span )
    {
      // Level pads to two digits and span to four, so rack A, block B, level 3, span 7 gives
      // A/03/B/0007.
      return
        $"{rackId}/{level:D2}/{blockId}/{span:D4}";

    }
  }
}
