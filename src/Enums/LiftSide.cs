/*
 * Side of a lift. A and B have the same values as in BlockSide (0 and 1), and Rail follows
 * implicitly at 2.
 */
namespace SymeRo.AutoMAG.API.Enums {
  public enum LiftSide {
    /// <summary>
    /// Side A.
    /// </summary>
    A = 0,
    /// <summary>
    /// Side B.
    /// </summary>
    B,
    /// <summary>
    /// Lower or upper side of rail.
    /// </summary>
    Rail
  }
}
