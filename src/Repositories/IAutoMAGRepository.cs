/*
 * Transport tasks are stored under a Guid and also carry a long id. GetTaskByAMId and
 * GetTaskIdByAMId map the long id back to the task or to its Guid. Tasks can be saved, cancelled,
 * given start and end dates, listed by state, and removed either before they start or after they
 * finish.
 */
namespace SymeRo.AutoMAG.API.Repositories {
  using System;
  using System.Collections.Generic;
  using Objects;
  using Types;

  /// <summary>
  /// Interface provides ability to work with AutoMAG
  /// some of the data will emulate events.
  /// </summary>
  public partial interface IAutoMAGRepository {
    List<TransportTask> GetTransportTasks();
    IEnumerable<Guid> GetTasksInState(TransportTaskState state);

    bool CancelTask(Guid id);
    DateTime? GetTaskEndDate(Guid id);
    /// <summary>
    /// SetTaskEndDate records the final state together with the end date.
    /// </summary>
    void SetTaskEndDate(Guid id, TransportTaskState status, DateTime date);
  }
}
