namespace SymeRo.AutoMAG.API {
  using System;
  using System.ComponentModel;
  using System.ServiceModel;
  using SymeRo.AutoMAG.API.Types;

  /// <summary>
  /// API providing access to structured service logs.
  /// </summary>
  [Description("API providing access to structured service logs.")]
  [ServiceContract(Name = "logs.json")]
  public interface ILogReadAPI : IDisposable {
    /// <summary>
    /// Retrieves paged logs.
    /// </summary>
    /// <param name="dateFrom">Start date filter. Required.</param>
    /// <param name="dateTo">End date filter. Optional.</param>
    /// <param name="level">Optional log level filter.</param>
    /// <param name="text">Optional free-text filter.</param>
    /// <param name="page">Page number, starting from 1.</param>
    /// <param name="pageSize">Page size.</param>
    /// <returns>Paged log query result.</returns>
    [OperationContract, Description("Get paged logs filtered by date, level and text.")]
    [return: Description("Paged log query result.")]
    LogQueryResult LogsGet(
        [Description("Start date filter. Required.")] DateTime? dateFrom,
        [Description("End date filter. Optional.")] DateTime? dateTo,
        [Description("Optional log level filter.")] string level = null,
        [Description("Optional free-text filter.")] string text = null,
        [Description("Page number, starting from 1.")] int page = 1,
        [Description("Page size.")] int pageSize = 200);
  }
}
