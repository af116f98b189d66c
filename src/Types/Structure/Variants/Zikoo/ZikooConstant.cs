/*
 * Zikoo rack constants: its type name string and a 7 by 3 basic array size.
 */
namespace SymeRo.AutoMAG.API.Types.Structure.Variants.Zikoo
{
    public class ZikooConstant
    {
        public const string rackTypeAsString = "zikoo";
        public const int BasicArrayXsize = 7;
        public const int BasicArrayYsize = 3;

    }
}
