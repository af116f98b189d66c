namespace SymeRo.AutoMAG.API.Enums
{
    // [AutoMAG 1.6.4.1.7]
    public enum InEventType
    {
        /// <summary>
        /// Values are explicit because they are exchanged as integers; never renumber them.
        /// </summary>
        StateChange = 0,
        CodeScan = 1,
        CodeWeight = 2,
        /// <summary>Request for masure height above. Argument: Destination MHA</summary>
        BlockMHA = 3,
        /// <summary>Request for masure level. Argument: MHA ID</summary>
        BlockLevel = 4,
        /// <summary>Request for masure span. Argument: MHA ID</summary>
        BlockSpan = 5,
        /// <summary>
        /// Value 9 is not used.
        /// </summary>
        NoRead = 6,
        UnknownCode = 7,
        ControlPoint = 8,
        /// <summary>
        /// The numbering jumps from 8 to 10, leaving 9 free.
        /// </summary>
        FullChannel = 10,   // Imposible to load
        EmptyChannel = 11,  // Attempt to unload
        ManualLoadPallet = 12,
        ManualUnloadPallet = 13,
        SendDataOfPallet = 14,
        PalletWaitToTransportAndLabeling = 15,
        PalletWaitToTransport = 16,
        WaitNewTask = 17,
        SendLabel = 18,
        ReportAboutCorrectWeight = 19,
        // AutoMAG2 feature
        MoverIdle = 20, // reports moer idle after calculating next moves
        ReportDestination = 21, // report expected Destination RML for Mover, available in MoverIdle event
    }
}
