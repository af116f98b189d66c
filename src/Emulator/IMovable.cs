/*
 * An emulated element with an id, float level, span and depth, and MovableState flags.
 */
namespace SymeRo.AutoMAG.API.Emulator {
  public partial interface IMovable {
    string Id { get; set; }
    float Depth { get; set; }
    MovableState State { get; set; }
  }
}
