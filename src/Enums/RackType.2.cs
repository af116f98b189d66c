/*
 * Rack kinds with values 1, 2 and 20; no member is 0, the default.
 */
namespace SymeRo.AutoMAG.API.Enums
{
    public enum RackType
    {
        AutoMAG = 1,
        Zikoo = 2,
        Group = 20,
    }
}
