/*
 * Declares an exception for algorithm failures, derived from AutoMAGException, with an empty
 * constructor and a message-plus-inner-exception constructor.
 */
using System;

namespace SymeRo.AutoMAG.API {
    public class AutoMAGAlgorithmException : AutoMAGException {
        public AutoMAGAlgorithmException() : base() {
        }

        public AutoMAGAlgorithmException(string message, Exception innerException) : base(message, innerException) {
        }
    }
}
