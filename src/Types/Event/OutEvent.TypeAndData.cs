/*
 * Outbound event payload: an OutEventType and its raw string Data.
 */
using System;
using SymeRo.AutoMAG.API.Enums;

namespace SymeRo.AutoMAG.API.Types.Event
{
    public partial class OutEvent
    {
        public OutEventType Type;
        public string Data;
    }
}
