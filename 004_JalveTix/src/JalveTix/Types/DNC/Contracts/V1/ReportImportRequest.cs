/*
 * Carries the inputs for importing a CSV of phone numbers: CSV id and path, the user, the action
 * to apply, target campaigns, the phone column name and a public flag.
 */
using System.Collections.Generic;

namespace JalveTix.Types.DNC.Contracts.V1
{
    public class ReportImportRequest
    {
        public int CsvId { get; set; }
        public long UserId { get; set; }
        public EDNCAction DNCAction { get; set; }
        public List<long> Campaigns { get; set; }
        public string PhoneField { get; set; }
        public string CSVFilePath { get; set; }

        public bool CSVPublic { get; set; }

        /// <summary>
        /// Campaigns starts as an empty list, so callers can add campaign ids without a null check.
        /// </summary>
        public ReportImportRequest()
        {
            Campaigns = new List<long>();
            DNCAction = EDNCAction.Add; //EVOS Backward compatibility
        }
    }
}
