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
  public interface IAutoMAGRepository {
    void Test();

    bool SaveTask(Guid id, TransportTask task);
    TransportTask GetTask(Guid id);
    TransportTask GetTaskByAMId(long id);
    List<TransportTask> GetTransportTasks();
    List<TransportTask> GetUnfinishedTransportTasks();
    Guid? GetTaskIdByAMId(long id);
    TransportTaskState GetTaskState(Guid id, bool pull);
    IEnumerable<Guid> GetTasksInState(TransportTaskState state);

    bool CancelTask(Guid id);

    bool RemoveNotStartedTask(Guid id);

    DateTime? GetTaskStartDate(Guid id);
    DateTime? GetTaskEndDate(Guid id);

    void SetTaskStartDate(Guid id, DateTime date);
    /// <summary>
    /// SetTaskEndDate records the final state together with the end date.
    /// </summary>
    void SetTaskEndDate(Guid id, TransportTaskState status, DateTime date);

    bool RemoveFinishedTask(Guid id);

    bool DebugSetTaskStatus(Guid id, TransportTaskState state);
    bool DebugSetTaskStatus(long id, TransportTaskState state);

    RackContent[] GetRealState();
    void CleanUp();
  }
}
