using SymeRo.AutoMAG.API.Enums;

namespace SymeRo.AutoMAG.API.Types.Event
{

    // Zikkoo IPGate 450.060.044.001 Rev B
    // [7.3.2. Internal test of communication failure]
    // WARNING: IPGate will never accept this code back where 'Errorcode' is 0 (value is being ignored). Instead '1' should be used.   
    public class InEventResult : EventResult
    {
        /// <summary>
        /// Links the result back to the event that produced it.
        /// </summary>
        public InEvent Source { get; set; }
    }
}
