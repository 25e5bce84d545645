/*
 * Turns state timeslots into time-series points. AccumulateTS groups timeslots by lower-cased TS.
 * It folds each group into a per-TS aggregate that starts from MetricPoint.CreateEmpty: one
 * Counter followed by seven zeroed Durations, one per state. For each sample, the aggregate adds
 * its positive state seconds into the Duration of the same type and counts each distinct AgentId
 * once in the Counter. The metadata extensions read long ids from a string-keyed dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evolution.Presence
{
    public class MetricPoint {

        /// <summary>
        /// Holds objects of mixed types; consumers pick entries by type, not by position.
        /// </summary>
        public List<object> Values { get; set; }

        public string TS { get; set; }

        public DateTime? MetricDateTime { get; set; }

        public MetricPoint() {
            Values = new List<object>();
        }

        /// <summary>
        /// Accumulation relies on this layout: one Counter, then one entry for each Duration
        /// subclass. If a subclass were missing, the First lookup in AccumulateDurationsFrom would
        /// throw.
        /// </summary>
        public static MetricPoint CreateEmpty() {
            var mp = new MetricPoint();

            mp.Values.Add(new Counter {
                Value = 0
            });

            mp.Values.Add(new Duration_BUSY_AFTERCALLWORK {
                Value = TimeSpan.Zero
            });

            mp.Values.Add(new Duration_BUSY_INCALL {
                Value = TimeSpan.Zero
            });

            mp.Values.Add(new Duration_BUSY_ONHOLD {
                Value = TimeSpan.Zero
            });

            mp.Values.Add(new Duration_BUSY_PREVIEW {
                Value = TimeSpan.Zero
            });

            mp.Values.Add(new Duration_IDLE_WAITING {
                Value = TimeSpan.Zero
            });

            mp.Values.Add(new Duration_NOT_READY {
                Value = TimeSpan.Zero
            });

            mp.Values.Add(new Duration_NOT_READY_LOGIN {
                Value = TimeSpan.Zero
            });

            return mp;

        }
    }


    public class TimeseriesMetric {
        public List<MetricPoint> Serie { get; set; }

        public TimeseriesMetricMetadata Metadata { get; set; }

        public TimeseriesMetric() {
            Serie = new List<MetricPoint>();
            // Data is not created here, so it must be assigned before any metadata getter is
            // called.
            Metadata = new TimeseriesMetricMetadata();
        }
    }

    public class TimeseriesMetricMetadata {
        public static readonly string session_id_key = "SessionId";
        public static readonly string service_id_key = "ServiceId";
        public static readonly string campaign_id_key = "CampaignId";
        public static readonly string agent_id_key = "AgentId";

        public string MetricName { get; set; }

        public Dictionary<string, object> Data { get; set; }
    }

    public static class TimeseriesMetricMetadataExtensions {
        /// <summary>
        /// Returns null when the key is absent. It also returns null when the stored value is not a
        /// boxed long: a boxed int 7 gives null, while 7L gives 7.
        /// </summary>
        private static long? TryGetValue(TimeseriesMetricMetadata me, string name) {
            if (!me.Data.ContainsKey(name)) {
                return null;
            }

            return (me.Data[name]) as long?;
        }

        public static long? GetSessionId(this TimeseriesMetricMetadata me) {
            return TryGetValue(me, TimeseriesMetricMetadata.session_id_key);
        }

        public static long? GetServiceId(this TimeseriesMetricMetadata me) {
            return TryGetValue(me, TimeseriesMetricMetadata.service_id_key);
        }

        public static long? GetCampaignId(this TimeseriesMetricMetadata me) {
            return TryGetValue(me, TimeseriesMetricMetadata.campaign_id_key);
        }

        public static long? GetAgentId(this TimeseriesMetricMetadata me) {
            return TryGetValue(me, TimeseriesMetricMetadata.agent_id_key);
        }

        public static IEnumerable<MetricPoint> AccumulateTS(this IEnumerable<AgentSessionStateTimeslotDTO> timeslots) {
            // Keys are lower-cased, so "10:00AM" and "10:00am" fall into one group, and the
            // point's TS holds the lower-cased key. A null TS throws. Groups come out in the order
            // their keys first appear.
            var grouped = timeslots.GroupBy(
                ts => ts.TS.ToLowerInvariant(),
                (key, list) =>
                    list.Aggregate(new TimeseriesMetricAggregatePerTS(key), (acc, sample) => {
                        acc.AccumulateDurationsFrom(sample);
                        acc.AccumulateCounterFrom(sample);
                        return acc;
                    })
                ).Select(
                    agg => agg.Get());

            // ToList runs the whole aggregation once, right away, so later enumeration does not
            // repeat it.
            return grouped.ToList();
        }

        private class TimeseriesMetricAggregatePerTS {
            private MetricPoint _point;
            /// <summary>
            /// Agent ids already counted for this TS; searched in order on each sample.
            /// </summary>
            private List<long> _distinct_agents;
            
            public string TS { get; protected set; }
            public TimeseriesMetricAggregatePerTS(string ts) {
                TS = ts;
                
                _point = MetricPoint.CreateEmpty();
                _point.TS = ts;

                _distinct_agents = new List<long>();
            }

            public MetricPoint Get() {
                return _point;
            }

            public void AccumulateDurationsFrom(AgentSessionStateTimeslotDTO dto) {
                dto.SelectState(dur => {
                    var dur_type = dur.GetType();
                    
                    // Matches by exact runtime type, so each incoming state lands in its own
                    // zeroed slot.
                    var val = _point.Values.OfType<Duration>().First(mp => (mp.GetType()) == dur_type);
                    // Aggregate changes the slot in place, so its return value is not needed.
                    val.Aggregate(dur); // Aggregate
                });
            }

            public void AccumulateCounterFrom(AgentSessionStateTimeslotDTO dto) {
                var counter = _point.Values.OfType<Counter>().FirstOrDefault();
                if (counter == null) {
                    return;
                }

                if (!dto.AgentId.HasValue) {
                    return;
                }

                // For example, samples from agents 5, 5 and 9 plus one with no AgentId leave the
                // counter at 2.
                var found = _distinct_agents.Any(id => id == dto.AgentId.Value);
                if (!found) {
                    _distinct_agents.Add(dto.AgentId.Value);
                    counter.Value++;
                }
            }
        }
    }
}
