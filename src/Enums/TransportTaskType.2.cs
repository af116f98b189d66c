namespace SymeRo.AutoMAG.API.Enums
{
    public enum TransportTaskType : int
    {
        /// <summary>
        /// Load is 0 and Unload is 1.
        /// </summary>
        Load,
        Unload,
        /// <summary>
        /// Implicitly 2, because the explicit numbering only starts at the next member.
        /// </summary>
        Reorganize, //Load to Unload
        /// <summary>
        /// Values 3 and 5 are unused.
        /// </summary>
        TransferBetweenPoints = 4,
        TransferBetweenRacks = 6, //Unload to Load, Manual
        UnloadFromMover = 11,
    }
}
