/*
 * Folds two kinds of rows into one AgentPerformance: state-duration sums per agent, service and
 * session, and rows from the performance view. Only rows whose AgentId equals the target's are
 * added. StatusMetrics, NotReadyTime and TransactionCounters are created when first needed.
 * UpdateStatusMetricsAvgs reads both TransactionCounters and StatusMetrics, so it must run after
 * both kinds of Append have added at least one matching row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalveTix.Types.Data.MsSql;
using JalveTix.Types.Supervision;

namespace Evolution.Presence
{
    /// <summary>
    /// Sums are floats, and Append reads them as seconds.
    /// </summary>
    public class AgentSessionStateTimeslotAccumulatedItem {
        public float IDLE_WAITING_SUM { get; set; }
        public float BUSY_ONHOLD_SUM { get; set; }
        public float BUSY_INCALL_SUM { get; set; }
        public float BUSY_PREVIEW_SUM { get; set; }
        public float BUSY_AFTERCALLWORK_SUM { get; set; }
        public float NOT_READY_SUM { get; set; }
        public float NOT_READY_LOGIN_SUM { get; set; }
    }

    /// <summary>
    /// Only AgentId is used when appending; ServiceId and SessionId do not affect the totals.
    /// </summary>
    public class AgentSessionStateTimeslotAccumulatedItem_per_ag_ser_ses : AgentSessionStateTimeslotAccumulatedItem {
        public long? AgentId { get; set; }
        public long? ServiceId { get; set; }
        public long? SessionId { get; set; }
    }

    public static class AgentSessionStateTimeslotAccumulatedItem_per_agentExtensions {
        /// <summary>
        /// Items are filtered one by one, and rows for other agents are skipped without notice.
        /// </summary>
        public static AgentPerformance Append(this AgentPerformance o, IEnumerable<AgentSessionStateTimeslotAccumulatedItem_per_ag_ser_ses> data) {
            foreach (var item in data) {
                o.Append(item);
            }
            return o;
        }

        public static AgentPerformance Append(this AgentPerformance o, AgentSessionStateTimeslotAccumulatedItem_per_ag_ser_ses data) {
            // Rows with a null or different AgentId leave the target unchanged. Nothing removes
            // duplicates, so the same row appended twice is counted twice.
            if (!data.AgentId.HasValue || data.AgentId.Value != o.AgentId) {
                return o;
            }

            if (o.StatusMetrics == null) {
                o.StatusMetrics = new StatusDurationMetrics();
            }

            var sm = o.StatusMetrics;
            sm.Busy_aftercallTime += TimeSpan.FromSeconds(data.BUSY_AFTERCALLWORK_SUM);
            sm.Busy_incallTime += TimeSpan.FromSeconds(data.BUSY_INCALL_SUM);
            sm.Busy_onholdTime += TimeSpan.FromSeconds(data.BUSY_ONHOLD_SUM);
            sm.Busy_previewTime += TimeSpan.FromSeconds(data.BUSY_PREVIEW_SUM);
            sm.Idle_waitingTime += TimeSpan.FromSeconds(data.IDLE_WAITING_SUM);
            if (sm.NotReadyTime == null) {
                sm.NotReadyTime = new NotReadyTime();
            }
            // NOT_READY goes to NotReady_BreakTime, and NOT_READY_LOGIN goes to
            // NotReady_LoginTime.
            sm.NotReadyTime.NotReady_BreakTime += TimeSpan.FromSeconds(data.NOT_READY_SUM);
            sm.NotReadyTime.NotReady_LoginTime += TimeSpan.FromSeconds(data.NOT_READY_LOGIN_SUM);

            return o;
        }

        public static AgentPerformance Append(this AgentPerformance o, IEnumerable<ACT_AgentPerformanceView> data) {
            foreach (var item in data) {
                o.Append(item);
            }
            return o;
        }

        public static AgentPerformance Append(this AgentPerformance o, ACT_AgentPerformanceView data) {
            // Rows for other agents are ignored, but counts from matching rows add up across
            // calls.
            if (data.AgentId != o.AgentId) {
                return o;
            }

            if (o.TransactionCounters == null) {
                o.TransactionCounters = new TransactionCounters();
            }
            var tc = o.TransactionCounters;

            tc.Closed += data.ClosedTransactionCount;
            tc.FaceToFace += data.FaceToFaceTransCount;
            tc.Inbound += data.InboundTransCount;
            tc.NonSC += data.NonSCTransactionCount;
            tc.NotContacted += data.NotContactedTransactionCount;
            tc.Outbound += data.OutboundTransCount;
            tc.Preview += data.PreviewTransCount;
            tc.SCNegative += data.SCNegativeTransactionCount;
            tc.SCPositive += data.SCPositiveTransactionCount;

            return o;
        }

        public static void UpdateStatusMetricsAvgs(this AgentPerformance o) {
            // The divisor is the closed count. For example, 10 closed transactions and 500 seconds
            // in call give an average of 50 seconds.
            var closed = o.TransactionCounters.Closed;
            // With zero or negative closed transactions the divisor becomes 1, so each average
            // equals its total. For example, 0 closed and 120 s in call give 120 s.
            if (closed <= 0) {
                closed = 1; // Guard prevent n/0
            }

            var sm = o.StatusMetrics;
            // Only the busy and idle times get averages; the not-ready times have none.
            sm.AvgBusy_aftercallTimePerTrans = TimeSpan.FromSeconds(sm.Busy_aftercallTime.TotalSeconds / closed);
            sm.AvgBusy_incallTimePerTrans = TimeSpan.FromSeconds(sm.Busy_incallTime.TotalSeconds / closed);
            sm.AvgBusy_onholdTimePerTrans = TimeSpan.FromSeconds(sm.Busy_onholdTime.TotalSeconds / closed);
            sm.AvgBusy_previewTimePerTrans = TimeSpan.FromSeconds(sm.Busy_previewTime.TotalSeconds / closed);
            sm.AvgIdle_waitingTimePerTrans = TimeSpan.FromSeconds(sm.Idle_waitingTime.TotalSeconds / closed);
        }
    }
}
