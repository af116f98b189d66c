/*
 * Drives a movement attempt through its life. A client proposes it with a purpose, a source, a
 * destination and a container. The physical task subsystem then attaches a task, and Finish moves
 * the attempt on when that task's state changes. Two-phase moves chain a continuation task onto
 * the previous one through AttachContinuation. MarkCreationFailed releases a task that could not
 * be created, and Expire ages out old attempts.
 */
namespace SymeRo.AutoMAG.API.Repositories {
  using Enums;
  using Types;

  /// <summary>
  /// After Propose, every call identifies things by Guid: Attach takes the attempt id, and the
  /// other calls take only wcs task ids.
  /// </summary>
  public interface IMovementAttemptLifecycle {
    /// <summary>
    /// Cria tentativa.
    ///
    /// Deve ser usado pelo cliente que deseja propor uma movimentação.
    /// </summary>
    /// <remarks>
    /// O WmsTaskId é opcional para suportar preparações proativas sem um código de WMS conhecido.
    /// </remarks>
    MovementAttempt Propose(
      MovementAttemptPurpose purpose,
      string wmsTaskId,
      Address source,
      Address destination,
      Container container);

    /// <summary>
    /// Anexa um TransportTask à tentativa.
    ///
    /// Deve ser chamado pelo subsistema de tarefas físicas apenas. Nenhuma outra classe deve anexar.
    /// </summary>
    void Attach(
      System.Guid attemptId,
      System.Guid wcsTaskId);

    /// <summary>
    /// Promove a próxima tarefa continuada de duas fases atomicamente.
    /// </summary>
    bool AttachContinuation(
      System.Guid previousWcsTaskId,
      System.Guid continuationWcsTaskId);

    /// <summary>
    /// Atualiza o estado da tentativa dada a mudança de estado da tarefa física.
    /// 
    /// Deve ser chamado pelo subsistema de tarefas físicas apenas. Nenhuma outra classe deve chamar esse método.
    /// </summary>
    void Finish(
      System.Guid wcsTaskId,
      TransportTaskState state);

    /// <summary>
    /// Libera imediatamente uma tarefa cuja criação falhou.
    /// </summary>
    void MarkCreationFailed(System.Guid wcsTaskId);
    /// <summary>
    /// Expirar tentativas antigas na base de dados.
    /// </summary>
    void Expire();
  }
}
