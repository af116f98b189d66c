/*
 * Lift sides A and B are 0 and 1; Rail is 2.
 */
namespace SymeRo.AutoMAG.API.Enums
{
    public enum LiftSide
    {
        A = 0,
        B = 1,
        Rail = 2,
    }
}
