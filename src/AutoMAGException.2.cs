using System;

namespace SymeRo.AutoMAG.API {
    /// <summary>
    /// Root of the system's own exception types, so callers can catch every system failure with one
    /// handler.
    /// </summary>
    public class AutoMAGException : Exception {
        public AutoMAGException() {
        }



        public AutoMAGException(string message, Exception innerException) : base(message, innerException) {
        }
    }
}
