/*
 * Adds overridable, settable state, level and depth properties to the movable emulator base.
 */
using SymeRo.AutoMAG.API.Objects;

namespace SymeRo.AutoMAG.API.Emulator
{
  public abstract partial class MovableBase : IMovable
  {
    public virtual MovableState State { get; set; }
    public virtual float Level { get; set; }
    public virtual float Depth { get; set; }
  }
}
