/*
 * Models a tabular report result: a list of headers, rows of object values and a separate row
 * count.
 */
using System;
using System.Collections.Generic;

namespace JalveTix.Types.DTO
{
    [Serializable]
    public class ReportDataHeader
    {
        public string Header { get; set; }
    }

    [Serializable]
    public class ReportDataRow
    {
        public List<object> Values { get; set; }

        public ReportDataRow()
        {
            Values = new List<object>();
        }
    }

    [Serializable]
    public class ReportData
    {
        public List<ReportDataHeader> Headers { get; set; }
        public List<ReportDataRow> Rows { get; set; }
        /// <summary>
        /// A stored number set to 0 by the constructor and never computed from Rows. Whoever fills
        /// Rows must update it.
        /// </summary>
        public int RowsCount { get; set; }

        public ReportData()
        {
            Headers = new List<ReportDataHeader>();
            Rows = new List<ReportDataRow>();
            RowsCount = 0;
        }
    }
}
