/*
 * Implicit values run from Pending 0 to Error 3; Cancel is 4, Unknown 666.
 */
namespace SymeRo.AutoMAG.API
{
    public enum TransportTaskState
    {
        Pending,
        InProgress,
        Done,
        Error,
        Cancel = 4,
        Unknown = 666,
    }
}
