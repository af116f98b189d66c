/*
 * Kinds of input events from material handling automation. The first nine members take the
 * implicit values 0 to 8, and the rest have explicit values.
 */
namespace SymeRo.AutoMAG.API.Enums {
  /// <summary>
  /// Event types from material handling automation.
  /// </summary>
  public enum InEventType {
    /// <summary>
    /// General state change.
    /// </summary>
    StateChange = 0,
    /// <summary>
    /// Code scanning process event.
    /// [Code]
    /// </summary>
    CodeScan,
    /// <summary>
    /// Code weighting process event.
    /// [Weight]
    /// </summary>
    CodeWeight,
    /// <summary>
    /// Adress based state event.
    /// [MHA]
    /// </summary>
    BlockMHA,
    /// <summary>
    /// Block height event.
    /// [Level]
    /// </summary>
    BlockLevel,
    /// <summary>
    /// Block span event.
    /// [Span]
    /// </summary>
    BlockSpan,
    /// <summary>
    /// Indicates error while reading code.
    /// </summary>
    NoRead,
    /// <summary>
    /// Indicates error while reading unknown code.
    /// </summary>
    UnknownCode,
    /// <summary>
    /// Control point event.
    /// [Id]
    /// </summary>
    ControlPoint,
    /// <summary>
    /// Explicit values restart at 10 after ControlPoint's implicit 8, so 9 is unused. Reordering
    /// the members above would shift 0 to 8 but would not move these.
    /// </summary>
    FullChannel = 10,
    EmptyChannel = 11,

    /// <summary>
    /// Manual pallet handling and pallet reporting events fill the values 12 to 19 without gaps.
    /// </summary>
    ManualLoadPallet = 12,
    ManualUnloadPallet = 13,
    SendDataOfPallet = 14,
    PalletWaitToTransportAndLabeling = 15,
    PalletWaitToTransport = 16,
    WaitNewTask = 17,
    SendLabel = 18,
    ReportAboutCorrectWeight = 19,
    /// <summary>
    /// Event that identifies that mover is idling.
    /// </summary>
    MoverIdle = 20,
    /// <summary>
    /// ReportDestination and ManualModeCode take 21 and 22, between MoverIdle at 20 and
    /// ForceReorganizeSpan at 23.
    /// </summary>
    ReportDestination = 21,
    ManualModeCode = 22,
    /// <summary>
    /// Indicates force to reorganize span (no other tasks available at the time)
    /// </summary>
    ForceReorganizeSpan = 23
  } 
}
