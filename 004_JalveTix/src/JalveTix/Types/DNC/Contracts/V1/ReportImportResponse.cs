/*
 * Result of an import request: a correlation id, a success flag and error text.
 */
namespace JalveTix.Types.DNC.Contracts.V1
{
    public class ReportImportResponse
    {
        public string CorrelationId { get; set; }
        public bool IsSuccess { get; set; }
        public string ErrorDescription { get; set; }
    }
}
