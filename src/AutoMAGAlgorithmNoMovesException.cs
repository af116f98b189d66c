using System;

namespace SymeRo.AutoMAG.API {
    /// <summary>
    /// Signals that move planning produced no moves at all.
    /// </summary>
    public class AutoMAGAlgorithmNoMovesException : AutoMAGAlgorithmException {
        public AutoMAGAlgorithmNoMovesException() : base() {
        }

        public AutoMAGAlgorithmNoMovesException(string message, Exception innerException) : base(message, innerException) {
        }
    }
}
