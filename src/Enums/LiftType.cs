namespace SymeRo.AutoMAG.API.Enums {
  using System;

  /// <summary>
  /// Lift type enumeration.
  /// </summary>
  [Flags]
  public enum LiftType {
    /// <summary>
    /// Lift is for input.
    /// </summary>
    In = 1,
    /// <summary>
    /// Lift is for output.
    /// </summary>
    Out = 2,
    /// <summary>
    /// Lift is 'internal' for rail movements.
    /// Used together with other definitions.
    /// </summary>
    Internal = 0x10
  }
}
