/*
 * Extension helpers over AgentSessionStateTimeslotDTO. MatchesFilterConditions tests a timeslot
 * against optional filter fields. GetStateName and SelectState walk the seven state fields in one
 * fixed order and act only on positive ones. SelectState wraps each such value in a typed Duration
 * subclass and passes it to a callback. Each subclass labels itself through Kind, and
 * DurationExtensions.Aggregate adds one value into another in place.
 */
using System;
using System.Collections.Generic;
using Evolution.Presence;

namespace Evolution.Presence
{
    public static class EM
    {
        /// <summary>
        /// Every one of the nine fields must match, and a condition left null matches anything. The
        /// &amp;&amp; chain stops at the first field that fails. The field's declared type picks
        /// the IsMatch overload: long? or int.
        /// </summary>
        public static bool MatchesFilterConditions(this AgentSessionStateTimeslotDTO me, TimeslotFilterConditions conditions) {
            if (IsMatch(me.AgentId, conditions.AgentId) 
                && IsMatch(me.CampaignId, conditions.CampaignId) 
                && IsMatch(me.ServiceId, conditions.ServiceId) 
                && IsMatch(me.Year, conditions.Year) 
                && IsMatch(me.Month, conditions.Month) 
                && IsMatch(me.Day, conditions.Day) 
                && IsMatch(me.DayOfWeek, conditions.DayOfWeek) 
                && IsMatch(me.Hour, conditions.Hour) 
                && IsMatch(me.Min, conditions.Min)) {
                    return true;
            }

            return false;
        }

        /// <summary>
        /// A null condition matches any data, including null. A set condition never matches null
        /// data. For example, data null with condition 5 gives false, data 5 with condition null
        /// gives true, and 5 against 5 gives true.
        /// </summary>
        private static bool IsMatch(this long? data, long? condition) {
            if (!condition.HasValue) {
                return true;
            }
            var val_cond = condition.Value;

            if (!data.HasValue) {
                return false;
            }
            var data_val = data.Value;

            if (data_val == val_cond) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same rule as the long? overload, but the data cannot be null here, so only the condition
        /// is checked.
        /// </summary>
        private static bool IsMatch(this int data, int? condition) {
            if (!condition.HasValue) {
                return true;
            }
            var val_cond = condition.Value;

            if (data == val_cond) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// States appear in the fixed order below, joined by "|". For example, BUSY_INCALL = 30 and
        /// NOT_READY = 10 give "BUSY_INCALL|NOT_READY". A cell whose fields are all zero or
        /// negative gives an empty string.
        /// </summary>
        public static string GetStateName(this AgentSessionStateTimeslotDTO cell) {
            var values = new List<string>();

            if (cell.BUSY_AFTERCALLWORK > 0) {
                values.Add("BUSY_AFTERCALLWORK");
            }

            if (cell.BUSY_INCALL > 0) {
                values.Add("BUSY_INCALL");
            }

            if (cell.BUSY_ONHOLD > 0) {
                values.Add("BUSY_ONHOLD");
            }

            if (cell.BUSY_PREVIEW > 0) {
                values.Add("BUSY_PREVIEW");
            }

            if (cell.IDLE_WAITING > 0) {
                values.Add("IDLE_WAITING");
            }

            if (cell.NOT_READY > 0) {
                values.Add("NOT_READY");
            }

            if (cell.NOT_READY_LOGIN > 0) {
                values.Add("NOT_READY_LOGIN");
            }

            return string.Join("|", values);
        }

        /// <summary>
        /// Each positive field is read as seconds. The callback runs once per positive state, in
        /// the same order as GetStateName, and fields that are zero or negative are skipped. The
        /// same cell is returned so calls can be chained. For example, BUSY_ONHOLD = 45 calls the
        /// callback once with a Duration_BUSY_ONHOLD of 00:00:45.
        /// </summary>
        public static AgentSessionStateTimeslotDTO SelectState(this AgentSessionStateTimeslotDTO cell, Action<Duration> on_state_fn) {

            if (cell.BUSY_AFTERCALLWORK > 0) {
                on_state_fn(new Duration_BUSY_AFTERCALLWORK() { Value = TimeSpan.FromSeconds(cell.BUSY_AFTERCALLWORK) });
            }

            if (cell.BUSY_INCALL > 0) {
                on_state_fn(new Duration_BUSY_INCALL() { Value = TimeSpan.FromSeconds(cell.BUSY_INCALL) });
            }

            if (cell.BUSY_ONHOLD > 0) {
                on_state_fn(new Duration_BUSY_ONHOLD() { Value = TimeSpan.FromSeconds(cell.BUSY_ONHOLD) });
            }
            
            if (cell.BUSY_PREVIEW > 0) {
                on_state_fn(new Duration_BUSY_PREVIEW() { Value = TimeSpan.FromSeconds(cell.BUSY_PREVIEW) });
            }
            
            if (cell.IDLE_WAITING > 0) {
                on_state_fn(new Duration_IDLE_WAITING() { Value = TimeSpan.FromSeconds(cell.IDLE_WAITING) });
            }
            
            if (cell.NOT_READY > 0) {
                on_state_fn(new Duration_NOT_READY() { Value = TimeSpan.FromSeconds(cell.NOT_READY) });
            }
            
            if (cell.NOT_READY_LOGIN > 0) {
                on_state_fn(new Duration_NOT_READY_LOGIN() { Value = TimeSpan.FromSeconds(cell.NOT_READY_LOGIN) });
            }

            return cell;
        }
    }

    /// <summary>
    /// Unlike Duration, Kind is the fixed text "counter" and not the type name.
    /// </summary>
    public class Counter {

        public Counter() {
            Kind = "counter";
        }

        public int Value { get; set; }

        public string Kind { get; protected set; }
    }

    public class Duration {

        public Duration() {
            // GetType() returns the runtime type, so an instance of a subclass gets its own name,
            // for example "Duration_IDLE_WAITING". A plain Duration gets "Duration".
            Kind = this.GetType().Name;
        }

        public TimeSpan Value { get; set; }

        public string Kind { get; protected set; }
    }

    /// <summary>
    /// The subclasses add no members. The type alone names the state, and aggregation code matches
    /// values by exact type.
    /// </summary>
    public class Duration_BUSY_AFTERCALLWORK : Duration {
        public Duration_BUSY_AFTERCALLWORK()
            : base() {
        }
    }

    public class Duration_BUSY_INCALL : Duration {
        public Duration_BUSY_INCALL()
            : base() {
        }
    }

    public class Duration_BUSY_ONHOLD : Duration {
        public Duration_BUSY_ONHOLD()
            : base() {
        }
    }

    public class Duration_BUSY_PREVIEW : Duration {
        public Duration_BUSY_PREVIEW()
            : base() {
        }
    }

    public class Duration_IDLE_WAITING : Duration {
        public Duration_IDLE_WAITING()
            : base() {
        }
    }

    public class Duration_NOT_READY : Duration {
        public Duration_NOT_READY()
            : base() {
        }
    }

    public class Duration_NOT_READY_LOGIN : Duration {
        public Duration_NOT_READY_LOGIN()
            : base() {
        }
    }

    public static class DurationExtensions {
        /// <summary>
        /// Changes me in place and returns the same instance. It adds any Duration whatever its
        /// subclass, so the caller must pair values of the same kind.
        /// </summary>
        public static T Aggregate<T>(this T me, Duration other) where T : Duration {
            me.Value += other.Value;
            return me;
        }

        public static T Aggregate<T>(this T me, Counter other) where T : Counter {
            me.Value += other.Value;
            return me;
        }
    }
}
