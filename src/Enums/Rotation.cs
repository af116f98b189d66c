namespace SymeRo.AutoMAG.API.Enums {
  /// <summary>
  /// Rotation enumeration.
  /// </summary>
  public enum Rotation {
    /// <summary>
    /// 0 degress rotation.
    /// </summary>
    _0 = 0,
    /// <summary>
    /// 90 deegres rotation.
    /// </summary>
    _90 = 90,
    /// <summary>
    /// 180 degrees rotation.
    /// </summary>
    _180 = 180,
    /// <summary>
    /// 270 degrees rotation
    /// </summary>
    _270 = 270
  }
}
