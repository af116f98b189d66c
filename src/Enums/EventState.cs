namespace SymeRo.AutoMAG.API.Enums {
  /// <summary>
  /// Event state enumeration.
  /// </summary>
  public enum EventState {
    /// <summary>
    /// Not supported.
    /// </summary>
    NotSupported = -1,
    /// <summary>
    /// Event is not yet started.
    /// </summary>
    New = 0,
    /// <summary>
    /// Event is started and is receiving processing.
    /// </summary>
    Started,
    /// <summary>
    /// Event is processed.
    /// </summary>
    Processed,
    /// <summary>
    /// Event generated error.
    /// </summary>
    Error,
    /// <summary>
    /// Event is ignored (can be for instance not expected state).
    /// </summary>
    Ignore = 99
  }
}
