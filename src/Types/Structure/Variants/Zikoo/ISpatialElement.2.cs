/*
 * Grid elements hold integer X and Y and one of four compass orientations, N=0 through W=3.
 */
namespace SymeRo.AutoMAG.API.Types.Structure.Variants.Zikoo
{
    public enum Orientation
    {
        N = 0,
        E = 1,
        S = 2,
        W = 3,
    }
    public interface ISpatialElement
    {
        int X { get; set; }
        int Y { get; set; }
        Orientation Orientation { get; set; }
    }
}
