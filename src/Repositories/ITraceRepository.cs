/*
 * Trace messages stored per object and category. Trace writes one, Get returns them in pages with
 * optional filters (page 1 and 100 per page by default), GetCategories lists the categories, and
 * GetLast returns the last entry for an object.
 */
namespace SymeRo.AutoMAG.API.Repositories {
  using System;
  using System.Collections.Generic;
  using SymeRo.AutoMAG.API.Types;

  public partial interface ITraceRepository {
    TraceQueryResult Get(
        string objectId = null,
        string category = null,
        DateTime? dateFrom = null,
        DateTime? dateTo = null,
        int page = 1,
        int pageSize = 100);
    IList<string> GetCategories(
        string objectId = null,
        DateTime? dateFrom = null,
        DateTime? dateTo = null);
    TraceEntry GetLast(string objectId, string category = null);
  }
}
