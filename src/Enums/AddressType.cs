namespace SymeRo.AutoMAG.API.Enums
{
    public enum AddressType
    {
        /// <summary>
        /// Unknown is value 0, so a default or unset address reads as Unknown.
        /// </summary>
        Unknown,
        Rack,
        ControlPoint,
    }
}
