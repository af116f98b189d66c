/*
 * Integer 3D vectors. Vector3 holds X, Y and Z, and Vector3<T> adds an element of any type, so a
 * map element can travel together with its coordinates. Each generic constructor sets the
 * coordinates through the matching base constructor, then stores the element.
 */
using System.Diagnostics;
using System.Runtime.Serialization;

namespace SymeRo.AutoMAG.API.Types.Structure.VectorMap
{
  [DebuggerDisplay("{X}x{Y}x{Z} {Element}")]
  [DataContract]
  public class Vector3<T> : Vector3
  {
    [DataMember]
    public T Element { get; set; }

    public Vector3() { }

    /// <summary>
    /// No base constructor is named here, so the parameterless base runs and the coordinates start
    /// at 0, 0, 0.
    /// </summary>
    public Vector3(T e)
    {
      Element = e;
    }

    public Vector3(T e, Vector3 v) : base(v)
    {
      Element = e;
    }

    public Vector3(T e, Vector3<T> v) : base(v)
    {
      Element = e;
    }

    public Vector3(T e, int s) : base(s)
    {
      Element = e;
    }

    public Vector3(T e, int x, int y, int z) : base(x, y, z)
    {
      Element = e;
    }
  }

  [DebuggerDisplay("{X}x{Y}x{Z}")]
  [DataContract]
  public class Vector3
  {
    public static Vector3 Zero = new(0);

    /// <summary>
    /// Chains to Vector3(0), which chains to (0, 0, 0), so a default vector is the origin.
    /// </summary>
    public Vector3() : this(0) { }

    /// <summary>
    /// Sets all three axes to one value, for example 5 gives 5x5x5.
    /// </summary>
    public Vector3(int s) : this(s, s, s) { }

    public Vector3(Vector3 v) : this(v.X, v.Y, v.Z) { }

    public Vector3(int x, int y, int z)
    {
      this.X = x;
      this.Y = y;
      this.Z = z;
    }

    [DataMember]
    public virtual int X { get; set; }

    [DataMember]
    public virtual int Y { get; set; }

    [DataMember]
    public virtual int Z { get; set; }
  }
}
