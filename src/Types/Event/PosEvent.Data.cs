using System;

namespace SymeRo.AutoMAG.API.Types.Event
{
    public partial class PosEvent
    {
        /// <summary>
        /// Id, the key used by DeleteEvent, and Type stand in PosEvent.cs.
        /// </summary>
        public string Data;
    }
}
