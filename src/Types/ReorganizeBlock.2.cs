/*
 * One reorganize block: an address, an optional container, and a level count defaulting to 1.
 */
namespace SymeRo.AutoMAG.API.Types
{
    public class ReorganizeBlock
    {
        public Address Address { get; set; }
        public Container Container { get; set; }
        public int Levels { get; set; } = 1;
    }
}
