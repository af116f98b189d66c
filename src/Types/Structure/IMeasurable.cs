/*
 * Measure returns a Vector3Size typed on IMeasurable itself; the interface is visible only inside
 * this assembly.
 */
namespace SymeRo.AutoMAG.API.Types.Structure {
  using VectorMap;

  /// <summary>
  /// Element whose position and size in the structure can be measured.
  /// </summary>
  internal interface IMeasurable {
    Vector3Size<IMeasurable> Measure();
  }
}
