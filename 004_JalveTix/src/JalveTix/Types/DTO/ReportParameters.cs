/*
 * Holds a report id with a list of named parameter values.
 */
using System;
using System.Collections.Generic;

namespace JalveTix.Types.DTO
{
    [Serializable]
    public class ReportParameters
    {
        public long IdReport { get; set; }
        public List<ReportRunParameter> Parameters { get; set; }

        public ReportParameters()
        {
            IdReport = 0;//default Root
            // Starts empty, so parameters can be appended directly.
            Parameters = new List<ReportRunParameter>();
        }
    }
}
