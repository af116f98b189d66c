/*
 * Writes one HTTP log entry and reports success as a bool.
 */
namespace SymeRo.AutoMAG.API.Repositories {
  using SymeRo.AutoMAG.API.Types;

  public interface IAutoMAGHttpLogRepository {
    bool Log(HttpLogEntry hle);
  }
}
