/*
 * Mover status by mover id: active flag, last activity time, current and maximum active tasks, and
 * a snapshot of all movers.
 */
using System;
using System.Collections.Generic;

namespace SymeRo.AutoMAG.API.Types.Elements
{
    public interface IMoverStateProvider
    {
        // AutoMAG / ZIKKO move
        bool IsMoverActive(string moverId);
        DateTime LastMoverActivity(string moverId);
        int ActiveTasksCount(string moverId);
        int MaxActiveTasksCount(string moverId);
        IEnumerable<MoverActivity> GetMoversState();
    }
}
