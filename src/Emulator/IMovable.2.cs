using System;

namespace SymeRo.AutoMAG.API.Emulator
{
    public interface IMovable
    {
        string Id { get; set; }
        float Level { get; set; }
        float Span { get; set; }
        float Depth { get; set; }
        MovableState State { get; set; }
    }

    [Flags]
    public enum MovableState
    {
        /// <summary>
        /// A zero flag, so a HasFlag check against None always returns true; compare with equality
        /// instead.
        /// </summary>
        None = (0 << 0),
        /// <summary>
        /// Machine locked outside
        /// </summary>
        Locked = (1 << 0),
        /// <summary>
        /// Is moving to remote destination
        /// </summary>
        InTransit = (1 << 1),
        /// <summary>
        /// Is on-lift
        /// </summary>
        OnLift = (1 << 2),
        /// <summary>
        /// From here on, the bits mark what kind of object this is, while the bits above mark its
        /// situation; one value can hold both.
        /// </summary>
        Container = (1 << 3),
        Mover = (1 << 4),
        Sattelite = (1 << 5),
        /// <summary>
        /// Bits 6 to 9 are left unused, so Load and Unload can be tested apart from the object-kind
        /// bits.
        /// </summary>
        Load = (1 << 10),
        Unload = (1 << 11),
    }
}
