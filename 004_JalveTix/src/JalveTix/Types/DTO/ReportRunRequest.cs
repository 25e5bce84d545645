/*
 * Asks to run a report by id. Parameters stays null unless it is set.
 */
using System;
using System.Collections.Generic;

namespace JalveTix.Types.DTO
{
    [Serializable]
    public class ReportRunRequest
    {
        public long idReport { get; set; }
        public IList<ReportRunParameter> Parameters { get; set; }
    }
}
