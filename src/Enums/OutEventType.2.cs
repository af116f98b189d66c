namespace SymeRo.AutoMAG.API.Enums
{
    // [AutoMAG1864EN 1.6.4.1.5]
    // [Zikkoo IpGate 450.060.044.001]
    public enum OutEventType
    {
        /// <summary>
        /// Value 2 is unused; the wire values must stay fixed.
        /// </summary>
        NewTask = 0,
        TrayEnteringSystem = 1,
        BlockMHA = 3,
        // TYPO: BlocLevel => BlockLevel
        BlocLevel = 4,
        // TYPO: BlocSpan => BlockSpan
        BlocSpan = 5,
        CancelTask = 6,
        /// <summary>
        /// Values 7 to 10 are unused.
        /// </summary>
        TransportWithLabeling = 11,
        // Zikoo: IpGate override
        ZikooNewTask = 21,
        ZikooCancelTask = 22,
    }
}
