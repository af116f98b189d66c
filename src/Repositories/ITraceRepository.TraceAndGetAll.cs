/*
 * Writes trace messages per object and category; GetAll needs only the object, category being
 * optional.
 */
using System.Collections.Generic;
using SymeRo.AutoMAG.API.Types;

namespace SymeRo.AutoMAG.API.Repositories
{
    public partial interface ITraceRepository
    {
        IList<TraceEntry> GetAll(string @object, string category = null);
        bool Trace(string @object, string category, string message);
    }
}
