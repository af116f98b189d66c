/*
 * Quarter-turn rotations whose underlying values equal the angle in degrees.
 */
namespace SymeRo.AutoMAG.API.Enums
{
    public enum Rotation
    {
        _0 = 0,
        _90 = 90,
        _180 = 180,
        _270 = 270,
    }
}
