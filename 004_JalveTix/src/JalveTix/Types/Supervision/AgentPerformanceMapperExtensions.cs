/*
 * Maps a data row and a session DTO onto the supervision types. AppendToAgentPerformance copies
 * the ids and resets the nested metrics. The session Append fills the current-session fields and
 * adds the time spent in the current status to the matching duration bucket. The row Append
 * replaces the transaction counters with the row's counts. Each method returns the instance it was
 * given, so calls can chain. Order matters: calling AppendToAgentPerformance after the session
 * Append discards the durations that were just added.
 */
using System;
using JalveTix.Types.Data.MsSql;
using Evolution.Presence;

namespace JalveTix.Types.Supervision
{
    public static class AgentPerformanceMapperExtensions
    {
        public static AgentPerformance AppendToAgentPerformance(this ACT_AgentPerformanceView data, AgentPerformance o)
        {
            o.AgentId = data.AgentId;
            o.Id = data.Id;

            // Creating fresh nested objects drops any durations or counts already held by o.
            o.StatusMetrics = new StatusDurationMetrics();

            o.TransactionCounters = new TransactionCounters();

            return o;
        }

        public static AgentPerformance Append(this AgentPerformance o, AgentSessionDTO data)
        {
            // A single captured instant is used for both elapsed spans and for the midnight clamp,
            // so they agree with each other.
            var now = DateTime.UtcNow;

            // A null AgentId becomes 0.
            o.AgentId = data.AgentId.GetValueOrDefault(0L);
            o.AgentLogin = data.AgentLogin;

            o.CurrentServiceId = data.ServiceId;
            o.CurrentServiceName = data.ServiceName;

            o.CurrentSessionStartUtc = data.CreatedOn.ToUniversalTime();
            o.CurrentSessionTime = now - o.CurrentSessionStartUtc;

            o.CurrentStatus = data.Status;
            // When ChangedOn is null the status is taken to start now, which makes
            // CurrentStatusTime zero and adds nothing below.
            o.CurrentStatusStartUtc = data.ChangedOn.GetValueOrDefault(now).ToUniversalTime();
            o.CurrentStatusTime = now - o.CurrentStatusStartUtc;

            o.Id = data.Id;

            /* Status counters + duración */
            {
                var m = o.StatusMetrics;

                /* Si el estado en curso empezó antes del día de hoy, contamos su duración desde 00:00:00:000 */
                TimeSpan effectiveDuration = o.CurrentStatusTime;
                // now.Date is midnight UTC today. If the status started yesterday at 22:00 and now
                // is 09:30, only 09:30 is counted instead of 11:30.
                if (o.CurrentStatusStartUtc < now.Date)
                {
                    effectiveDuration = now - now.Date;
                }

                // Durations are added to whatever the metrics already hold, not assigned. Matching
                // is exact and case-sensitive, unlike the AgentStatus helpers. Statuses that are
                // not listed, such as not-ready/system or idle/connected, add nothing.
                switch (o.CurrentStatus)
                {
                    case AgentStatus.Busy_aftercall:
                        m.Busy_aftercallTime += effectiveDuration;
                        break;
                    case AgentStatus.Busy_incall:
                        m.Busy_incallTime += effectiveDuration;
                        break;
                    case AgentStatus.Busy_onhold:
                        m.Busy_onholdTime += effectiveDuration;
                        break;
                    case AgentStatus.Busy_preview:
                        m.Busy_previewTime += effectiveDuration;
                        break;
                    case AgentStatus.Idle_waiting:
                        m.Idle_waitingTime += effectiveDuration;
                        break;
                    case AgentStatus.NotReady:
                    // Plain "not-ready" is counted as break time.
                    case AgentStatus.NotReady_Break:
                        m.NotReadyTime.NotReady_BreakTime += effectiveDuration;
                        break;
                    case AgentStatus.NotReady_Login:
                        m.NotReadyTime.NotReady_LoginTime += effectiveDuration;
                        break;
                }
            }

            return o;
        }

        public static AgentPerformanceCounters Append(this AgentPerformanceCounters perf, ACT_AgentPerformanceView row)
        {
            perf.AgentId = row.AgentId;
            perf.Id = row.Id;

            // Builds a new object on every call. Current is not taken from the row, so it stays 0.
            perf.TransactionCounters = new TransactionCounters
            {
                Closed = row.ClosedTransactionCount,
                FaceToFace = row.FaceToFaceTransCount,
                Inbound = row.InboundTransCount,
                NonSC = row.NonSCTransactionCount,
                NotContacted = row.NotContactedTransactionCount,
                Outbound = row.OutboundTransCount,
                Preview = row.PreviewTransCount,
                SCNegative = row.SCNegativeTransactionCount,
                SCPositive = row.SCPositiveTransactionCount
            };

            return perf;
        }
    }
}
