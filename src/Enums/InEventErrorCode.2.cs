namespace SymeRo.AutoMAG.API.Enums
{
    // [AutoMAG 1.6.4.1.7]
    public enum InEventErrorCode
    {
        /// <summary>
        /// Not marked with Flags, yet the values are powers of two, so they can still be combined
        /// bitwise.
        /// </summary>
        NoError = 0,
        /// <summary>Missing the given task in AutoMAG system.</summary>
        NoTask = 1 << 0,
        /// <summary>
        /// Bit 2 (value 4) is skipped, so NoTray is 8.
        /// </summary>
        NoMoves = 1 << 1,
        NoTray = 1 << 3,
        UnableToAlterState = 1 << 4, //16
        /// <summary>The operation was already processed.</summary>
        AlreadyProcessed = 1 << 5, //32
        /// <summary>The object defined in operation was not found.</summary>
        NotFound = 1 << 6, //64
        UnexpectedValue = 1 << 7, //128
        UnexpectedError = 1 << 8, //256
        /// <summary>
        /// Bit 9 is skipped, so NoRail is 1024.
        /// </summary>
        NoRail = 1 << 10,
    }
}
