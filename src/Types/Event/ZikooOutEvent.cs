/*
 * Outbound event that also carries a final destination string, FinalDestRML.
 */
namespace SymeRo.AutoMAG.API.Types.Event
{
    public class ZikooOutEvent : OutEvent
    {
        public string FinalDestRML;
    }
}
