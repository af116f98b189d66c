using System.Diagnostics;
using System.Runtime.Serialization;

namespace SymeRo.AutoMAG.API.Types.Structure.VectorMap
{
  [DebuggerDisplay("{X}x{Y}x{Z} {Element}")]
  [DataContract]
  public class VectorMapElement : Vector3<StructureElement>
  {
    public VectorMapElement(StructureElement e, int x, int y, int z) : base(e, x, y, z)
    {
    }

    public VectorMapElement()
    {
    }
  }
}
