/*
 * Storage for movement attempts. Attempts are read by attempt id or by the Guid of the attached
 * task, and FindBlocking looks one up for a container at a source address. Save writes an attempt,
 * and Cleanup takes a cutoff time and returns an int.
 */
namespace SymeRo.AutoMAG.API.Repositories {
  using System;
  using System.Collections.Generic;
  using Enums;
  using Types;

  public interface IMovementAttemptRepository {
    IReadOnlyList<MovementAttempt> GetAll();
    MovementAttempt Get(Guid id);
    MovementAttempt GetByWcsTask(Guid wcsTaskId);
    MovementAttempt FindBlocking(Container container, Address source);
    /// <summary>
    /// Salva ou atualiza uma tentativa de movimentação na base.
    /// </summary>
    /// <remarks>
    /// Se a id não existir, cria uma nova!
    /// </remarks>
    bool Save(MovementAttempt attempt);
    int Cleanup(DateTime olderThan);
  }
}
