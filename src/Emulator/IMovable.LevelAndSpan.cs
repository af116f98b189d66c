/*
 * Gives movable elements read-write float Level and Span values.
 */
using System;

namespace SymeRo.AutoMAG.API.Emulator
{
    public partial interface IMovable
    {
        float Level { get; set; }
        float Span { get; set; }
    }

}
