using System;
using System.Collections.Generic;
using SymeRo.AutoMAG.API.Objects;
using SymeRo.AutoMAG.API.Types;

namespace SymeRo.AutoMAG.API.Repositories
{
    public partial interface IAutoMAGRepository
    {
        /// <summary>
        /// Takes no arguments and returns nothing, so it only confirms that the storage can be
        /// reached.
        /// </summary>
        void Test();

        /// <summary>
        /// Store transport task intento repository storage
        /// </summary>
        /// <param name="id">Depricated</param>
        /// <param name="task"></param>
        bool SaveTask(Guid id, TransportTask task);
        /// <summary>
        /// Tasks are looked up by Guid here; the next two methods look them up by a long AutoMAG id
        /// instead.
        /// </summary>
        TransportTask GetTask(Guid id);
        TransportTask GetTaskByAMId(long id);
        List<TransportTask> GetUnfinishedTransportTasks();
        /// <summary>
        /// Nullable, so a missing mapping returns null rather than an empty Guid.
        /// </summary>
        Guid? GetTaskIdByAMId(long id);

        /// <summary>
        /// The pull flag chooses whether the state is fetched again before it is returned.
        /// </summary>
        TransportTaskState GetTaskState(Guid id, bool pull);
        /// <summary>
        /// Unlike CancelTask, this only covers tasks that have not started yet.
        /// </summary>
        bool RemoveNotStartedTask(Guid id);

        /// <summary>
        /// Null means the date is not set.
        /// </summary>
        DateTime? GetTaskStartDate(Guid id);
        void SetTaskStartDate(Guid id, DateTime date);
        bool RemoveFinishedTask(Guid id);

        /// <summary>
        /// Overloaded by Guid and by AutoMAG long id; it sets the state directly.
        /// </summary>
        bool DebugSetTaskStatus(Guid id, TransportTaskState state);
        bool DebugSetTaskStatus(long id, TransportTaskState state);

        /// <summary>
        /// Gets current state of racks
        /// </summary>
        /// <returns></returns>
        RackContent[] GetRealState();

        /// <summary>
        /// Clean all items (position events, tasks event, etc) stored in repository
        /// </summary>
        void CleanUp();
    }
}
