/*
 * Carries the inputs for a CSV upload: CSV id and path, the user, the action, target campaigns,
 * the phone column name and a public flag.
 */
using System.Collections.Generic;

namespace JalveTix.Types.DNC.Contracts.V1
{
    public class UploadDNCRequest
    {
        public int CsvId { get; set; }
        public long UserId { get; set; }
        public EDNCAction DNCAction { get; set; }
        public List<long> Campaigns { get; set; }
        public string PhoneField { get; set; }
        public string CSVFilePath { get; set; }

        public bool CSVPublic { get; set; }

        /// <summary>
        /// Campaigns starts as an empty list, so ids can be added straight away.
        /// </summary>
        public UploadDNCRequest()
        {
            Campaigns = new List<long>();
            DNCAction = EDNCAction.Add; //EVOS Backward compatibility
        }
    }
}
