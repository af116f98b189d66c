namespace SymeRo.AutoMAG.API.Enums
{
    public enum BlockSide
    {
        /// <summary>
        /// Explicit values keep the side stable when stored as an integer.
        /// </summary>
        A = 0,
        B = 1,
    }
}
