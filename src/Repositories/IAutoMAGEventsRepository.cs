/*
 * Input events are pulled with GetNewInEvents, and each outcome is written back as an EventResult
 * through SetInEventState and SetInStats. Tasks are announced with EventNewTask under a Guid.
 * Maintenance can be switched for a rack, narrowed by block, level and span, or for a rail and
 * MHA. In and out events can also be created directly.
 */
namespace SymeRo.AutoMAG.API.Repositories {
  using System;
  using System.Collections.Generic;
  using SymeRo.AutoMAG.API.Objects;
  using SymeRo.AutoMAG.API.Types.Event;

  /// <summary>
  /// This repository doesn't directly work with events.
  /// In fact events are disabled on AutoMAG by default.
  /// This repo simulates such API - reads info from DB and emulates events.
  /// </summary>
  public partial interface IAutoMAGEventsRepository {

    /// <summary>
    /// Returns available InEvents.
    /// </summary>
    /// <returns></returns>
    IEnumerable<InEvent> GetNewInEvents();
    
    /// <summary>
    /// SetInEventState reports whether the state was stored. SetInStats records the same
    /// EventResult but returns nothing.
    /// </summary>
    bool SetInEventState(InEvent ev, EventResult state);
    void SetInStats(InEvent ev, EventResult state);
    /// <summary>
    /// Emulates InEvent with AutoMAG.
    /// </summary>
    /// <param name="ie">Input event.</param>
    /// <returns></returns>
    bool CreateInEvent(InEvent ie);

    /// <summary>
    /// Emulates OutEvent with AutoMAG.
    /// </summary>
    /// <param name="oe"></param>
    /// <returns></returns>
    bool CreateOutEvent(OutEvent oe);

    /// <summary>
    /// Input events for one task, looked up by a long task id rather than by a Guid.
    /// </summary>
    IEnumerable<InEvent> GetTaskInEvents(long taskId);
    
    void CleanUp();
  }
}
