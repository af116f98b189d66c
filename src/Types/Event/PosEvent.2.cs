using System;

namespace SymeRo.AutoMAG.API.Types.Event
{
    public class PosEvent
    {
        /// <summary>
        /// The Guid is the key used by DeleteEvent; Type is a string, not an enum.
        /// </summary>
        public Guid Id;
        public string Type;
        public string Data;
    }
}
