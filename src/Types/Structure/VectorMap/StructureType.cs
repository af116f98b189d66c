/*
 * Kinds of structure element in the vector map, with Empty as 0.
 */
namespace SymeRo.AutoMAG.API.Types.Structure.VectorMap {
  public enum StructureType {
    Empty = 0,
    Rail,
    Bin,
    Lift,
    Buffer,
    Level,
    Block,
    Rack,
    Mover
  }
}
