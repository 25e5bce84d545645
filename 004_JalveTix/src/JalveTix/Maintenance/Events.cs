/*
 * Results of database monitoring: a completion notice, and a report that sorts its findings into
 * info, warnings and opened issues. The report starts with empty strings and empty lists, so
 * callers can add items without null checks.
 */
using Evolution.Orchestrations;
using Evolution.Platform.Core;
using System.Collections.Generic;


namespace JalveTix.Maintenance
{
    public class DatabaseMonitoringCompleted
    {
        public string CorrelationId { get; set; }
        public string Reason { get; set; }
    }


    public class DatabaseMonitoringReportIssued
    {
        public string CorrelationId { get; set; }
        public string Reason { get; set; }

        public List<object> Info { get; set; }
        public List<object> Warnings { get; set; }
        public List<object> OpenedIssues { get; set; }

        public DatabaseMonitoringReportIssued()
        {
            CorrelationId = "";
            Reason = "";
            Info = new List<object>();
            Warnings = new List<object>();
            OpenedIssues = new List<object>();
        }
    }
}
