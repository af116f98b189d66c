/*
 * Flags that describe an emulated movable. Load and Unload jump to bits 10 and 11. For example,
 * Container | InTransit is 8 + 2 = 10.
 */
namespace SymeRo.AutoMAG.API.Emulator {
  using System;

  [Flags]
  public enum MovableState {
    None = 0,
    Locked = 1 << 0,
    InTransit = 1 << 1,
    OnLift = 1 << 2,
    Container = 1 << 3,
    Mover = 1 << 4,
    Sattelite = 1 << 5,    
    Load = 1 << 10,
    Unload = 1 << 11    
  }
}
