/*
 * Sealed AutoMAGException subtype whose constructor only passes the message to its base.
 */
namespace SymeRo.AutoMAG.API.Types.Structure
{
    public sealed class RackConfigurationException : AutoMAGException
    {
        public RackConfigurationException(string message)
            : base(message)
        {
        }
    }
}
