/*
 * States a transport task passes through, with Unknown set apart at 666.
 */
namespace SymeRo.AutoMAG.API {
  /// <summary>
  /// Transport task state enumeration.
  /// </summary>
  public enum TransportTaskState {
    Pending = 0,
    InProgress = 1,
    Done = 2,
    Error = 3,
    Cancel = 4,
    Unknown = 666
  }
}
