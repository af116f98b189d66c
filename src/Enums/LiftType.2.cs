/*
 * Flag bits In=1, Out=2 and Internal=16 combine, for example In|Out gives 3.
 */
using System;

namespace SymeRo.AutoMAG.API.Enums
{
    [Flags]
    public enum LiftType
    {
        In = (1 << 0),
        Out = (1 << 1),
        Internal = (1 << 4)
    }
}
