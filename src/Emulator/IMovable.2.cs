using System;
using System.Linq;

namespace SymeRo.AutoMAG.API.Emulator
{
    public partial interface IMovable
    {
        float Level { get; set; }
        float Span { get; set; }
    }

}
