/*
 * Adds a typed CloneTyped beside System.ICloneable's Clone, so callers get a T without a cast.
 */
namespace SymeRo.AutoMAG.API.Types {
  /// <summary>
  /// Generic safe version in ICloneable.
  /// </summary>
  /// <typeparam name="T"></typeparam>
  public interface ICloneable<T> : System.ICloneable {
    T CloneTyped();
  }
}
