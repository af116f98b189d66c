/*
 * Inbound event payload: an InEventType and its raw string Data argument.
 */
using System;
using SymeRo.AutoMAG.API.Enums;

namespace SymeRo.AutoMAG.API.Types.Event
{
    public partial class InEvent
    {
        public InEventType Type;
        public string Data;
    }
}
