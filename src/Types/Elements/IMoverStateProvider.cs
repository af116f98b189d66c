/*
 * Queries keyed by a mover id string: whether the mover is active, the time of its last activity,
 * and its active task count next to its maximum. GetMoversState returns mover states as
 * MoverActivity items.
 */
namespace SymeRo.AutoMAG.API.Types.Elements {
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Provides abilities to check state of Mover.
  /// </summary>
  public interface IMoverStateProvider {
    /// <summary>
    /// Checks if Mover is active (i.e. it's moving/doing some task).
    /// </summary>
    /// <param name="moverId">Mover identifier.</param>
    /// <returns></returns>
    bool IsMoverActive(string moverId);

    /// <summary>
    /// Gets date of last mover activity.
    /// </summary>
    /// <param name="moverId">Mover identifier.</param>
    /// <returns></returns>
    DateTime LastMoverActivity(string moverId);

    /// <summary>
    /// Retrieves count of active tasks.
    /// </summary>
    /// <param name="moverId">Mover identifier.</param>
    /// <returns></returns>
    int ActiveTasksCount(string moverId);
    
    /// <summary>
    /// Retrieves max count of active tasks.
    /// </summary>
    /// <param name="moverId">Mover identifier.</param>
    /// <returns></returns>
    int MaxActiveTasksCount(string moverId);
    /// <summary>
    /// Unlike the other members, this takes no mover id.
    /// </summary>
    IEnumerable<MoverActivity> GetMoversState();
  }
}
