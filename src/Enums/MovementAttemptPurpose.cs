namespace SymeRo.AutoMAG.API.Enums {
  /// <summary>
  /// Um objetivo operacional para uma movimentação de planejamento.
  /// </summary>
  public enum MovementAttemptPurpose {
    /// <summary>Preparação de um bloco para descarga.</summary>
    UnloadPreparation = 0,

    /// <summary>Devolução de uma paleta a uma posição plausível de origem/estoque.</summary>
    Reorganization = 1
  }
}
