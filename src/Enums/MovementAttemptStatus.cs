namespace SymeRo.AutoMAG.API.Enums {
  /// <summary>
  /// Estado do ciclo de vida de uma tentativa de movimentação.
  /// </summary>
  public enum MovementAttemptStatus {
    /// <summary>Estado não reconhecido; bloqueia o planejamento como Active.</summary>
    Unknown = -1,

    /// <summary>Registrada, com decisão de criação pendente ou sem tarefa física associada.</summary>
    Proposed = 0,

    /// <summary>Em execução e bloqueando o contêiner de origem.</summary>
    Active = 1,

    /// <summary>Perdeu o bloqueio do AutoMAG e aguarda contexto para criar uma nova tarefa física.</summary>
    AwaitingContinuation = 2,

    /// <summary>Concluiu o intervalo atual e pode criar a próxima tarefa física.</summary>
    Retryable = 3,

    /// <summary>Concluiu o procedimento inteiro.</summary>
    Completed = 4,

    /// <summary>Foi preservada por uma tentativa posterior.</summary>
    Superseded = 5,

    /// <summary>A preservação exige uma decisão explícita devido a vínculo seguro divergente.</summary>
    Conflict = 6
  }
}
