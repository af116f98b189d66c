/*
 * A Zikoo layout element at integer X and Y, facing N, E, S or W (values 0 to 3).
 */
namespace SymeRo.AutoMAG.API.Types.Structure.Variants.Zikoo {
  public enum Orientation {
    N = 0,
    E,
    S,
    W
  }

  public interface ISpatialElement {
    int X { get; set; }
    int Y { get; set; }

    Orientation Orientation { get; set; }
  }
}
