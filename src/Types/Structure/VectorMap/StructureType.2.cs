/*
 * Kinds of vector-map structure element; Empty comes first, so it is the default value.
 */
namespace SymeRo.AutoMAG.API.Types.Structure.VectorMap
{
    public enum StructureType
    {
        Empty,
        Rail,
        Bin,
        Lift,
        Buffer,
        Level,
        Block,
        Rack,
        Mover,
    }
}
