/*
 * Error codes attached to output events. Each member is one bit, so one value can hold several
 * errors, tested with a bitwise and or HasFlag. For example, Contour | Weight is 1 + 32 = 33, and
 * masking 33 with Weight gives 32, which is non-zero, so the weight error is present. NoError is
 * 0, the empty combination.
 */
namespace SymeRo.AutoMAG.API.Enums {
  using System;

  /// <summary>
  /// Enumeration of output event error codes.
  /// </summary>
  [Flags]
  public enum OutEventErrorCode {
    /// <summary>
    /// No error.
    /// </summary>
    NoError = 0,
    /// <summary>
    /// Input dimensions were wrong for event.
    /// </summary>
    Contour = 1,
    /// <summary>
    /// User performed action during event automatically.
    /// </summary>
    ManualDump = 2,
    /// <summary>
    /// Tray is not complete (some package is missing).
    /// </summary>
    IncompleteTray = 4,
    /// <summary>
    /// Labeling error.
    /// </summary>
    Labeling = 8,
    /// <summary>
    /// Error while reading the tray identifier.
    /// </summary>
    NoRead = 16,
    /// <summary>
    /// Weight error.
    /// </summary>
    Weight = 32,
    /// <summary>
    /// Incorrect operation (some other then allowed input event gived).
    /// </summary>
    InvalidOperationAtMHA = 64,
    /// <summary>
    /// Source address is incorrect.
    /// </summary>
    InvalidSourceMHA = 128,
    /// <summary>
    /// Destination address is incorrect.
    /// </summary>
    InvalidDestinationMHA = 256,
    /// <summary>
    /// Source address is at level 0
    /// </summary>
    ZeroValueInSource = 512,
    /// <summary>
    /// Destination address is at level 0
    /// </summary>
    ZeroValueInDestination = 1024,
    /// <summary>
    /// Trajectory for event is not found.
    /// </summary>
    InvalidPath = 2048,
    /// <summary>
    /// Destination is blocked
    /// </summary>
    DestinationIsBlocked = 4096,
    /// <summary>
    /// Source is blocked
    /// </summary>
    SourceIsBlocked = 8192,
    /// <summary>
    /// Task is already in progress
    /// </summary>
    TaskDuplicate = 16384,
    /// <summary>
    /// Tray is not in correct destination
    /// </summary>
    TrayInDifferentDestination = 32768,
    /// <summary>
    /// Tray got different level than expected
    /// </summary>
    LevelsAreDifferent = 65536,
    /// <summary>
    /// Code for transport task is missing
    /// </summary>
    CodeMissing = 131072,
    /// <summary>
    /// Lift reported invalid event.
    /// </summary>
    InvalidEventType = 262144,
    /// <summary>
    /// Lift reported event with invalid parameters
    /// </summary>
    InvalidEventData = 524288,
    /// <summary>
    /// Received event can't be matched with transport task.
    /// </summary>
    NoTaskInEvent = 1048576,
    /// <summary>
    /// AutoMAG reported invalid event.
    /// </summary>
    InvalidDataInEvent = 2097152,
    /// <summary>
    /// No task for event.
    /// </summary>
    NoTaskForEvent = 4194304,
    /// <summary>
    /// Task canceled by operator.
    /// </summary>
    CanceledByOperator = 8388608,

    /// <summary>
    /// The channel full and empty codes take bits 24 and 25 (16777216 and 33554432), continuing the
    /// one-bit sequence after CanceledByOperator at bit 23.
    /// </summary>
    FullChannel = 16777216,
    EmptyChannel = 33554432,

    /// <summary>
    /// The height, length and width contour bits (26 to 28) sit next to the general Contour bit 1.
    /// A value can set one axis bit, several of them, or Contour alone.
    /// </summary>
    ContourHeight = 67108864,
    ContourLength = 134217728,
    ContourWidth = 268435456,

    /// <summary>
    /// WoodCrooked and WeightError take bits 29 and 30. Bit 31 is the sign bit of the int
    /// underlying type, so no further positive one-bit value is left.
    /// </summary>
    WoodCrooked = 536870912,
    WeightError = 1073741824,
  }
}
