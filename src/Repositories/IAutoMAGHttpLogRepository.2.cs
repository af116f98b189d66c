/*
 * Contract for recording one HTTP log entry, with a bool result.
 */
using SymeRo.AutoMAG.API.Types;

namespace SymeRo.AutoMAG.API.Repositories
{
    public interface IAutoMAGHttpLogRepository
    {
        bool Log(HttpLogEntry hle);
    }
}
