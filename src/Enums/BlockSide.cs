namespace SymeRo.AutoMAG.API.Enums {
  /// <summary>
  /// Block side enumerator.
  /// </summary>
  public enum BlockSide {
    /// <summary>
    /// Side A.
    /// </summary>
    A = 0,
    /// <summary>
    /// Side B.
    /// </summary>
    B = 1
  }
}
