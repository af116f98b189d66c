/*
 * Kinds of output events the service emits. The values are fixed, and 2 is skipped between
 * TrayEnteringSystem and BlockMHA.
 */
namespace SymeRo.AutoMAG.API.Enums {
  /// <summary>
  /// Output events from the service.
  /// </summary>
  public enum OutEventType {
    /// <summary>
    /// Notification for new transport task.
    /// </summary>
    NewTask = 0,
    /// <summary>
    /// Notification for tray entering the system.
    /// </summary>
    TrayEnteringSystem,
    /// <summary>
    /// Notification for operation at mha code.
    /// </summary>
    BlockMHA = 3, // AM_BLOCKMHAEVENT
    /// <summary>
    /// Notification for height operation at mha code.
    /// </summary>
    BlocLevel, // AM_BLOCKLEVELEVENT
    /// <summary>
    /// Notification for span operation at mha code.
    /// </summary>
    BlocSpan, // AM_BLOCKSPANEVENT
    /// <summary>
    /// Notification for canceling task.
    /// </summary>
    CancelTask,
    /// <summary>
    /// 13 is listed before 11 here. Source order has no effect because both values are explicit.
    /// </summary>
    WeightVerificationNecessary = 13,
    TransportWithLabeling = 11,

    /// <summary>
    /// ZikooCancelTask follows implicitly at 22.
    /// </summary>
    ZikooNewTask = 21,
    ZikooCancelTask
  }

}
