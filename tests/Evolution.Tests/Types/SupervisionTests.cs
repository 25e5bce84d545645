/*
 * Tests supervision types. AgentStatus sorts status strings into not-ready, login, system and idle
 * classes. AgentPerformance adds up the current session's status time, performance view rows and
 * per-state second sums, and derives averages from them. ACT_DurationCounters rows map to
 * timeslots, which gather into metric points per TS and are checked against filter conditions.
 * ACT_AgentSessionView maps to session DTOs, with flags deciding whether dates are kept. The
 * expected values come from small hand-built inputs, traced through the asserts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evolution.Presence;
using JalveTix.Types.Data.MsSql;
using JalveTix.Types.Supervision;
using Xunit;

namespace Evolution.Tests.Types
{
    public class SupervisionTests
    {
        /// <summary>
        /// Case is ignored. Bare "not-ready" and "not-ready/break" count as not ready, but the
        /// login and system sub-statuses do not. Any idle sub-status counts as idle, and null is
        /// neither.
        /// </summary>
        [Theory]
        [InlineData("NOT-READY", true, false)]
        [InlineData("not-ready/break", true, false)]
        [InlineData("not-ready/login", false, false)]
        [InlineData("not-ready/system", false, false)]
        [InlineData("Idle/Waiting", false, true)]
        [InlineData("idle/null", false, true)]
        [InlineData("busy/in-call", false, false)]
        [InlineData(null, false, false)]
        public void AgentStatus_classifies_statuses_ignoring_case(string status, bool notReady, bool idle)
        {
            Assert.Equal(notReady, AgentStatus.IsNotReady(status));
            // For every row, Equals with NotReady_Break gives the same answer as IsNotReady.
            Assert.Equal(notReady, AgentStatus.Equals(status, AgentStatus.EAgentStatusCompareOption.NotReady_Break));
            Assert.Equal(idle, AgentStatus.IsIdle(status));
        }

        [Fact]
        public void AgentStatus_equals_the_system_and_login_options_only_for_their_status()
        {
            Assert.True(AgentStatus.Equals("NOT-READY/SYSTEM", AgentStatus.EAgentStatusCompareOption.NotReady_System));
            Assert.True(AgentStatus.IsNotReadyLogin("not-ready/login"));
            Assert.True(AgentStatus.Equals("not-ready/login", AgentStatus.EAgentStatusCompareOption.NotReady_Login));
            // Bare "not-ready" is not the login sub-status.
            Assert.False(AgentStatus.Equals("not-ready", AgentStatus.EAgentStatusCompareOption.NotReady_Login));
        }

        [Fact]
        public void Performance_adds_the_running_status_time_and_the_agent_counters()
        {
            var now = DateTime.UtcNow;
            // The session has been busy since ChangedOn, 10 minutes ago. Its creation an hour ago
            // does not count toward busy time.
            var perf = new AgentPerformance().Append(new AgentSessionDTO
            {
                Id = "s1", AgentId = 7, AgentLogin = "ann", ServiceId = 3, ServiceName = "svc",
                CreatedOn = now.AddHours(-1), ChangedOn = now.AddMinutes(-10), Status = AgentStatus.Busy_incall
            });
            Assert.Equal(7, perf.AgentId);
            Assert.Equal("svc", perf.CurrentServiceName);
            // The range 9.9 to 10.5 minutes allows for time passing while the test runs.
            Assert.InRange(perf.StatusMetrics.Busy_incallTime.TotalMinutes, 9.9, 10.5);
            Assert.Equal(TimeSpan.Zero, perf.StatusMetrics.NotReadyTime.Total);

            // Only rows for AgentId 7 are added; agent 8's 100 closed transactions are ignored.
            // Closed is 9 + 1 = 10, inbound 4, outbound 1, positive 2.
            perf.Append(new[]
            {
                new ACT_AgentPerformanceView { AgentId = 7, ClosedTransactionCount = 9, InboundTransCount = 4, SCPositiveTransactionCount = 2 },
                new ACT_AgentPerformanceView { AgentId = 8, ClosedTransactionCount = 100 },
                new ACT_AgentPerformanceView { AgentId = 7, ClosedTransactionCount = 1, OutboundTransCount = 1 },
            });
            Assert.Equal(10, perf.TransactionCounters.Closed);
            Assert.Equal(4, perf.TransactionCounters.Inbound);
            Assert.Equal(1, perf.TransactionCounters.Outbound);
            Assert.Equal(2, perf.TransactionCounters.SCPositive);

            // The sums are in seconds. Not-ready time totals 60 + 30 = 90 s.
            perf.Append(new[] { new AgentSessionStateTimeslotAccumulatedItem_per_ag_ser_ses { AgentId = 7, BUSY_INCALL_SUM = 1050, NOT_READY_SUM = 60, NOT_READY_LOGIN_SUM = 30 } });
            perf.StatusMetrics.Busy_incallTime = TimeSpan.FromSeconds(1100);
            // Busy time is set to 1100 s. The average divides it by the 10 closed transactions,
            // giving 110 s each.
            perf.UpdateStatusMetricsAvgs();
            Assert.Equal(TimeSpan.FromSeconds(110), perf.StatusMetrics.AvgBusy_incallTimePerTrans);
            Assert.Equal(TimeSpan.FromSeconds(90), perf.StatusMetrics.NotReadyTime.Total);
        }

        [Fact]
        public void Status_started_before_today_counts_from_midnight()
        {
            var now = DateTime.UtcNow;
            // The status began two days ago, but only time since today's UTC midnight counts. The
            // range is taken from before and after Append.
            var perf = new AgentPerformance().Append(new AgentSessionDTO { AgentId = 1, CreatedOn = now.AddDays(-2), ChangedOn = now.AddDays(-2), Status = AgentStatus.NotReady });
            Assert.InRange(perf.StatusMetrics.NotReadyTime.NotReady_BreakTime, now - now.Date, DateTime.UtcNow - DateTime.UtcNow.Date);
        }

        /// <summary>
        /// Agent, service and time fields are fixed. Each row varies only in TS, the two durations
        /// and the disposed flag. DisposedOn is always set on the row.
        /// </summary>
        static ACT_DurationCounters Row(long agent, string ts, long incall, long notReadyLogin, int disposed = 0) =>
            new ACT_DurationCounters
            {
                AgentId = agent, ServiceId = 3, Year = 2024, Month = 5, Day = 6, DayOfWeek = 1, Hour = 10, Min = 15, TS = ts,
                BUSY_INCALL = incall, NOT_READY_LOGIN = notReadyLogin, IsDisposed = disposed, DisposedOn = new DateTime(2024, 5, 6)
            };

        [Fact]
        public void Timeslot_rows_map_and_accumulate_into_metric_points()
        {
            // Three rows share the first slot (one of them writes its TS with a lowercase t), and
            // the last row is in the next slot.
            var slots = new[] { Row(1, "2024-05-06T10:15", 30, 5), Row(2, "2024-05-06t10:15", 20, 0, 1), Row(1, "2024-05-06T10:15", 10, 0), Row(1, "2024-05-06T10:30", 0, 0) }
                .Select(r => r.ToAgentSessionStateTimeslot()).ToList();

            Assert.Equal(5, slots[0].NOT_READY_LOGIN);
            // The state name joins the non-zero durations with "|".
            Assert.Equal("BUSY_INCALL|NOT_READY_LOGIN", slots[0].GetStateName());
            // DisposedOn comes through only for a disposed row.
            Assert.Null(slots[0].DisposedOn);
            Assert.True(slots[1].IsDisposed);
            Assert.Equal(new DateTime(2024, 5, 6), slots[1].DisposedOn);

            // Points are grouped by TS ignoring case, so the four rows give two points.
            var points = slots.AccumulateTS().ToList();
            Assert.Equal(2, points.Count);
            var p = points[0];
            // The point keeps its TS in lowercase.
            Assert.Equal("2024-05-06t10:15", p.TS);
            Assert.Equal(2, p.Values.OfType<Counter>().Single().Value);
            // Durations add up over all three rows of the slot: 30 + 20 + 10 = 60 s busy and 5 s
            // not-ready-login. The Counter for this point is 2.
            Assert.Equal(TimeSpan.FromSeconds(60), p.Values.OfType<Duration_BUSY_INCALL>().Single().Value);
            Assert.Equal(TimeSpan.FromSeconds(5), p.Values.OfType<Duration_NOT_READY_LOGIN>().Single().Value);
            Assert.Equal(1, points[1].Values.OfType<Counter>().Single().Value);
            // The second point comes from one row whose durations are all zero.
            Assert.All(points[1].Values.OfType<Duration>(), d => Assert.Equal(TimeSpan.Zero, d.Value));

            // The daily mapping keeps NOT_READY_LOGIN as well.
            Assert.Equal(5, Row(1, "x", 0, 5).ToAgentDailyStateTimeslot().NOT_READY_LOGIN);
        }

        [Fact]
        public void Timeslot_filter_matches_only_set_conditions()
        {
            // The slot is for agent 1, year 2024, hour 10 and minute 15.
            var slot = Row(1, "t", 1, 0).ToAgentSessionStateTimeslot();
            // Empty conditions match, and only the conditions that are set are compared. Minute 30
            // fails against 15, and CampaignId 4 fails because the row has none.
            Assert.True(slot.MatchesFilterConditions(new TimeslotFilterConditions()));
            Assert.True(slot.MatchesFilterConditions(new TimeslotFilterConditions { AgentId = 1, Year = 2024, Hour = 10 }));
            Assert.False(slot.MatchesFilterConditions(new TimeslotFilterConditions { AgentId = 1, Min = 30 }));
            Assert.False(slot.MatchesFilterConditions(new TimeslotFilterConditions { CampaignId = 4 }));
        }

        [Fact]
        public void Session_view_maps_to_session_dtos_with_null_sentinels()
        {
            // IsClosed is 0 but ClosedOn is set, and IsPauseStartedOnAvailable is false but
            // PauseStartedOn is set. Both dates must be dropped in the DTO.
            var view = new ACT_AgentSessionView
            {
                Id = "s", AgentId = 7, AgentLogin = "ann", CreatedOn = new DateTime(2024, 1, 1), IsClosed = 0, ClosedOn = new DateTime(2024, 1, 2),
                IsAvailable = 1, WaitingDuration = 40, WaitingStartedOn = new DateTime(2024, 1, 1, 9, 0, 0), IsWaitingStartedOnAvailable = true,
                PauseStartedOn = new DateTime(2024, 1, 1, 8, 0, 0), IsPauseStartedOnAvailable = false, ServiceId = 3, ServiceName = "svc"
            };
            var dto = view.ToAgentSessionDTO();
            // CreatedOn comes back marked as UTC.
            Assert.Equal(DateTimeKind.Utc, dto.CreatedOn.Kind);
            Assert.False(dto.IsClosed);
            // ClosedOn is null because the session is not closed.
            Assert.Null(dto.ClosedOn);
            Assert.True(dto.IsAvailable);
            Assert.Equal(40, dto.WaitingDuration);
            Assert.NotNull(dto.WaitingStartedOn);
            // PauseStartedOn is null because its availability flag is false. WaitingStartedOn is
            // kept because its flag is true.
            Assert.Null(dto.PauseStartedOn);
            Assert.Equal(0, dto.WorktopId);

            var service = view.ToServiceAgentSessionDTO();
            // The service DTO uses a very early DateTime for ClosedOn instead of null.
            Assert.True(service.ClosedOn < new DateTime(1800, 1, 1));
            var perf = new AgentPerformance();
            // Appending the view to a performance sets its current service name.
            view.AppendToAgentPerformance(perf);
            Assert.Equal("svc", perf.CurrentServiceName);
        }
    }
}
