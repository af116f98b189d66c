namespace SymeRo.AutoMAG.API.Enums {
  /// <summary>
  /// Position events from material handling automation.
  /// </summary>
  public enum PosEventType {
    /// <summary>
    /// Mover position event.
    /// [Id]
    /// </summary>
    Mover = 0,
    /// <summary>
    /// Satellite position event.
    /// [Id]
    /// </summary>
    Satellite = 1,
    /// <summary>
    /// Lift position event.
    /// [Type Side]
    /// </summary>
    Lift = 3,
    /// <summary>
    /// Buffer position event.
    /// Id Level
    /// </summary>
    Buffer = 4,
  }
}
