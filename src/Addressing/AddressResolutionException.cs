/*
 * Sealed AutoMAGException subtype for address resolution failures; both constructors pass straight
 * to the base.
 */
using System;

namespace SymeRo.AutoMAG.API.Addressing
{
    public sealed class AddressResolutionException : AutoMAGException
    {
        public AddressResolutionException(string message)
            : base(message)
        {
        }

        public AddressResolutionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
