using System.Diagnostics;

namespace SymeRo.AutoMAG.API.Types.Structure.VectorMap
{
  [DebuggerDisplay("{Position.X}x{Position.Y}x{Position.Z} => {Size.X}x{Size.Y}x{Size.Z} {Element}")]
  public class Vector3Size<T> : Vector3Size
  {
    public T Element { get; set; }

    public Vector3Size()
    {
    }

    public Vector3Size(T e)
    {
      Element = e;
    }

    public Vector3Size(T e, Vector3 p, Vector3 s) : base(p, s)
    {
      Element = e;
    }
  }

  [DebuggerDisplay("{Position.X}x{Position.Y}x{Position.Z} => {Size.X}x{Size.Y}x{Size.Z}")]
  public class Vector3Size
  {
    public Vector3Size()
    {
    }

    public Vector3Size(Vector3 p, Vector3 s)
    {
      Position = p;
      Size = s;
    }

    public virtual Vector3 Position { get; set; }

    public virtual Vector3 Size { get; set; }
  }
}
