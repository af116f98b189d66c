/*
 * Error codes returned for input events. After NoError, every value is a single power of two, and
 * 4 and 512 are not used.
 */
namespace SymeRo.AutoMAG.API.Enums {
  /// <summary>
  /// Enumeration of input event error codes.
  /// </summary>
  public enum InEventErrorCode {
    /// <summary>
    /// No error.
    /// </summary>
    NoError = 0,
    /// <summary>
    /// Error caused by task.
    /// </summary>
    NoTask = 1,
    /// <summary>
    /// Lift does not have any moves.
    /// </summary>
    NoMoves = 2,
    /// <summary>
    /// There is no transport tray.
    /// </summary>
    NoTray = 8,
    /// <summary>
    /// Tray can not be processed due to pass plate error (wrong heights etc.).
    /// </summary>
    UnableToAlterState = 16,
    /// <summary>
    /// Pass plate event already processed.
    /// </summary>
    AlreadyProcessed = 32,
    /// <summary>
    /// Location or task or any other resource not found.
    /// </summary>
    NotFound = 64,
    /// <summary>
    /// Unexpected value.
    /// </summary>
    UnexpectedValue = 128,
    /// <summary>
    /// Unexpected error.
    /// </summary>
    UnexpectedError = 256,

    /// <summary>
    /// NoRail takes 1024 and skips 512, which no member here uses. A new code should take a value
    /// that no member already has.
    /// </summary>
    NoRail = 1024
  }
}
