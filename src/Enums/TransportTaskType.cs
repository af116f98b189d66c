/*
 * Kinds of transport task. The first three take the implicit values 0 to 2, and the later ones are
 * set explicitly.
 */
namespace SymeRo.AutoMAG.API.Enums {
  /// <summary>
  /// Transport task type enumeration.
  /// </summary>
  public enum TransportTaskType {
    /// <summary>
    /// Task to load to AutoMAG.
    /// </summary>
    Load,
    /// <summary>
    /// Task to unload from AutoMAG.
    /// </summary>
    Unload,
    /// <summary>
    /// Task for reorganization (redify) only.
    /// </summary>
    Reorganize,

    /// <summary>
    /// The transfer types take 4 and 6, which leaves 3 and 5 unused.
    /// </summary>
    TransferBetweenPoints = 4,
    TransferBetweenRacks = 6,
    // Unload but the nominal address is 0, i.e. unload from the mover itself.
    UnloadFromMover = 11,
  }
}
