/*
 * Snapshot of one upload's progress, found by correlation id. It holds the CSV name, the total and
 * campaign counts, the running success and failure counts, any error text, the state, the start
 * time, the user and the campaign ids.
 */
using System;
using System.Collections.Generic;

namespace JalveTix.Types.DNC.Contracts.V1
{
    public class UploadDNCStateResponse
    {
        public string CorrelationId { get; set; }
        public string CsvName { get; set; }
        public long TotalCount { get; set; }
        public long TotalCampaigns { get; set; }
        public long SuccessCurrentCount { get; set; }
        public long FailedCurrentCount { get; set; }
        public string ErrorDescription { get; set; }
        public DNCRequestStates State { get; set; }
        public DateTime StartTime { get; set; }
        public long UserId { get; set; }
        public List<long> Campaigns { get; set; }

        /// <summary>
        /// Only Campaigns is set here, to an empty list. Counts stay 0 and strings stay null until
        /// they are filled.
        /// </summary>
        public UploadDNCStateResponse()
        {
            Campaigns = new List<long>();
        }
    }
}
