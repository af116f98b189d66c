/*
 * Pairs the untyped Clone with CloneTyped returning T; EventResult implements it by casting
 * Clone's result.
 */
using System;

namespace SymeRo.AutoMAG.API.Types
{
    public interface ICloneable<T> : ICloneable
    {
        T CloneTyped();
    }
}
