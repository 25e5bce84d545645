/*
 * Pairs a report id with its data. The id starts at 0 and the data starts empty.
 */
using System;

namespace JalveTix.Types.DTO
{
    [Serializable]
    public class ReportDocument
    {
        public long idReport { get; set; }
        public ReportData ReportData { get; set; }

        public ReportDocument()
        {
            idReport = 0;
            ReportData = new ReportData();
        }
    }
}
