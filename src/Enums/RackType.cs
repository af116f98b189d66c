namespace SymeRo.AutoMAG.API.Enums {
  /// <summary>
  /// Rack type enumeration.
  /// </summary>
  public enum RackType {
    /// <summary>
    /// Single AutoMAG.
    /// </summary>
    AutoMAG = 1,

    /// <summary>
    /// Zikoo compatibility mode.
    /// </summary>
    Zikoo = 2,

    /// <summary>
    /// Multiple racks.
    /// </summary>
    Group = 20 // No multi-bay support except used for structure settings.
  }
}
