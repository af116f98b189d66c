/*
 * Position event store: GetEvents lists the events, EmulatorCreateEvent adds one, and DeleteEvent
 * removes one by its Guid.
 */
namespace SymeRo.AutoMAG.API.Repositories {
  using System;
  using System.Collections.Generic;
  using SymeRo.AutoMAG.API.Types.Event;

  public partial interface IAutoMAGPositionsRepository {
    IEnumerable<PosEvent> GetEvents();
    bool DeleteEvent(Guid id);
  }
}
