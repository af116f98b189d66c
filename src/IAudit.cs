using SymeRo.AutoMAG.API.Attributes;
using SymeRo.AutoMAG.API.Types.Auth;

namespace SymeRo.AutoMAG.API
{
    /// <summary>The audit trail of operations performed by users.</summary>
    [System.ComponentModel.Description("The audit trail of operations performed by users.")]
    [System.ServiceModel.ServiceContract(Name="automag.audit.json")]
    [RequiresPermission("admin.system")]
    public interface IAudit:System.IDisposable
    {
        /// <summary>Read the audit trail, newest first.</summary>
        /// <param name="login">Only this user's operations. Optional.</param>
        /// <param name="method">Only this method. Optional.</param>
        /// <param name="dateFrom">Start of the period. Optional.</param>
        /// <param name="dateTo">End of the period. Optional.</param>
        /// <param name="page">Page number, starting from 1.</param>
        /// <param name="pageSize">Page size.</param>
        /// <returns>One page of the trail.</returns>
        [System.ServiceModel.OperationContract]
        [System.ComponentModel.Description("Read the audit trail, newest first.")]
        [return: System.ComponentModel.Description("One page of the trail.")]
        AuditQueryResult AuditGet(
            [System.ComponentModel.Description("Only this user's operations. Optional.")] string login=null,
            [System.ComponentModel.Description("Only this method. Optional.")] string method=null,
            [System.ComponentModel.Description("Start of the period. Optional.")] System.DateTime? dateFrom=null,
            [System.ComponentModel.Description("End of the period. Optional.")] System.DateTime? dateTo=null,
            [System.ComponentModel.Description("Page number, starting from 1.")] int page=1,
            [System.ComponentModel.Description("Page size.")] int pageSize=100);
    }
}
