/*
 * Components whose readiness IServiceInitializationState tracks for each scope id.
 */
namespace SymeRo.AutoMAG.API.Enums {
  public enum ServiceInitializationComponent {
    TaskMonitoring
  }
}
