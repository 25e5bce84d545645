/*
 * Holds one agent's live performance snapshot: who the agent is, the current service, the current
 * status and session with their start times and elapsed spans, plus nested transaction counters
 * and per-status duration totals. AgentPerformanceCounters carries only the counters for an agent
 * id. NotReadyTime derives its total from the login and break spans. The constructors create the
 * nested objects, so mapper code can add to them without null checks.
 */
using System;

namespace JalveTix.Types.Supervision
{
    public class AgentPerformance
    {
        public string Id { get; set; }
        public long AgentId { get; set; }
        public string AgentLogin { get; set; }

        public long? CurrentServiceId { get; set; }

        public string CurrentServiceName { get; set; }

        public string CurrentStatus { get; set; }
        public DateTime CurrentStatusStartUtc { get; set; }
        /// <summary>
        /// CurrentStatusTime and CurrentSessionTime are computed once by the session Append as
        /// UtcNow minus the matching start, so they stay fixed at that moment and do not grow on
        /// later reads.
        /// </summary>
        public TimeSpan CurrentStatusTime { get; set; }

        public DateTime FirstSessionStartUtc { get; set; }

        public DateTime CurrentSessionStartUtc { get; set; }
        public TimeSpan CurrentSessionTime { get; set; }

        public TransactionCounters TransactionCounters { get; set; }
        public StatusDurationMetrics StatusMetrics { get; set; }


        /// <summary>
        /// StatusMetrics must not be null, because the session Append adds to its spans with += and
        /// would throw on a null object.
        /// </summary>
        public AgentPerformance()
        {
            TransactionCounters = new TransactionCounters();
            StatusMetrics = new StatusDurationMetrics();
        }
    }

    public class AgentPerformanceCounters
    {
        public string Id { get; set; }
        public long AgentId { get; set; }
        public TransactionCounters TransactionCounters { get; set; }

        public AgentPerformanceCounters()
        {
            TransactionCounters = new TransactionCounters();
        }
    }

    public class TransactionCounters
    {
        public long Closed { get; set; }
        public long Current { get; set; }
        public long SCPositive { get; set; }
        public long SCNegative { get; set; }
        public long NonSC { get; set; }
        public long NotContacted { get; set; }
        public long Inbound { get; set; }
        public long Outbound { get; set; }
        public long Preview { get; set; }
        public long FaceToFace { get; set; }
    }

    public class StatusDurationMetrics
    {
        public TimeSpan Busy_incallTime { get; set; }
        public TimeSpan AvgBusy_incallTimePerTrans { get; set; }

        public TimeSpan Busy_aftercallTime { get; set; }
        public TimeSpan AvgBusy_aftercallTimePerTrans { get; set; }

        public TimeSpan Idle_waitingTime { get; set; }
        public TimeSpan AvgIdle_waitingTimePerTrans { get; set; }

        public TimeSpan Busy_onholdTime { get; set; }
        public TimeSpan AvgBusy_onholdTimePerTrans { get; set; }

        public TimeSpan Busy_previewTime { get; set; }
        public TimeSpan AvgBusy_previewTimePerTrans { get; set; }

        public NotReadyTime NotReadyTime { get; set; }

        public StatusDurationMetrics()
        {
            NotReadyTime = new NotReadyTime();
        }
    }

    public class NotReadyTime
    {
        /// <summary>
        /// Computed on every read and has no setter, so it always equals the sum of its parts; for
        /// example, 10 minutes of login plus 25 minutes of break gives 35 minutes.
        /// </summary>
        public TimeSpan Total { get { return NotReady_LoginTime + NotReady_BreakTime; } }

        public TimeSpan NotReady_LoginTime { get; set; }
        public TimeSpan NotReady_BreakTime { get; set; }
    }
}
