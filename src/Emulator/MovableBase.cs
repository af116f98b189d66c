/*
 * Abstract base implementing IMovable with virtual auto-properties for id, state, single-precision
 * coordinates and the current task, and no behaviour of its own.
 */
using System;
using SymeRo.AutoMAG.API.Objects;
using SymeRo.AutoMAG.API.Types.Structure;

namespace SymeRo.AutoMAG.API.Emulator
{
    public abstract partial class MovableBase : IMovable
    {
        public virtual String Id { get; set; }
        public virtual Single Span { get; set; }
        public virtual Single SignedDepth { get; set; }
        public virtual TransportTask Task { get; set; }
    }
}
