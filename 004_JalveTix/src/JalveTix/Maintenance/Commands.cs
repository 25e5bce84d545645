/*
 * Message classes for starting and for scheduling database monitoring, each paired with the result
 * type named in its ICommand<T> interface. The start command and its result both implement
 * IOrchestrationInitialMessage. Both commands default the idle time to five minutes.
 */
using Evolution.Orchestrations;
using Evolution.Platform.Core;
using System;
using JalveTix.Command;

namespace JalveTix.Maintenance
{
    public class StartDatabaseMonitoring : IOrchestrationInitialMessage, IHaveCorrelationId, ICommand<DatabaseMonitoringStarted>
    {
        public string CorrelationId { get; set; }

        public TimeSpan IdleTimeDuration { get; set; }

        public StartDatabaseMonitoring()
        {
            IdleTimeDuration = TimeSpan.FromMinutes(5.0);
        }
    }


    public class DatabaseMonitoringStarted : IOrchestrationInitialMessage, IHaveCorrelationId
    {
        public string CorrelationId { get; set; }

        public string Reason { get; set; }

        public DatabaseMonitoringStarted()
        {
            // A result built without a reason reports "unknown" rather than null.
            Reason = "unknown";
        }
    }


    public class ScheduleDatabaseMonitoring : ICommand<DatabaseMonitoringScheduled>
    {
        public string CorrelationId { get; set; }

        public TimeSpan IdleTimeDuration { get; set; }

        public ScheduleDatabaseMonitoring()
        {
            IdleTimeDuration = TimeSpan.FromMinutes(5.0);
        }
    }


    public class DatabaseMonitoringScheduled
    {
        public string CorrelationId { get; set; }

        public string Reason { get; set; }
    }
}
