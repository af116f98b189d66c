/*
 * Gives the partial AutoMAGException class a parameterless constructor that passes no message or
 * inner exception.
 */
using System;

namespace SymeRo.AutoMAG.API {
    public partial class AutoMAGException : Exception {
        public AutoMAGException() {
        }
    }
}
