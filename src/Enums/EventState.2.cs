/*
 * Event processing states; NotSupported is -1 and Ignore stands apart at 99.
 */
namespace SymeRo.AutoMAG.API.Enums
{
    public enum EventState
    {
        NotSupported = -1,
        New = 0,
        Started = 1,
        Processed = 2,
        Error = 3,
        Ignore = 99
    }
}
