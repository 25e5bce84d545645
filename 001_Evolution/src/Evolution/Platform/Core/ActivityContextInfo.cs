/*
 * Pairs a correlation id with an activity Guid, keeping both set or both empty. Each constructor
 * falls back to Guid.Empty and an empty string when the correlation id is null or empty. The
 * two-argument form also falls back when the activity id is Guid.Empty. The static factories
 * mirror the constructors.
 */
using System;


namespace Evolution.Platform.Core
{
    public class ActivityContextInfo
    {
        public Guid ActivityId { get; set; }
        public string CorrelationId { get; set; }

        public ActivityContextInfo()
        {
            this.ActivityId = Guid.Empty;
            this.CorrelationId = String.Empty;
        }

        public ActivityContextInfo(string correlationId)
        {
            if (String.IsNullOrEmpty(correlationId))
            {
                this.ActivityId = Guid.Empty;
                this.CorrelationId = String.Empty;
                return;
            }
            // Every call generates a fresh Guid, so two Create("abc") calls share the correlation
            // id but get different ActivityIds.
            this.ActivityId = Guid.NewGuid();
            this.CorrelationId = correlationId;
        }

        public ActivityContextInfo(string correlationId, Guid activityId)
        {
            // Both parts must be present: ("abc", Guid.Empty) gives the empty pair, and "abc" is
            // dropped.
            if (String.IsNullOrEmpty(correlationId) || activityId == Guid.Empty)
            {
                this.ActivityId = Guid.Empty;
                this.CorrelationId = String.Empty;
                return;
            }
            this.ActivityId = activityId;
            this.CorrelationId = correlationId;
        }

        public static ActivityContextInfo Empty()
        {
            return new ActivityContextInfo();
        }

        public static ActivityContextInfo Create(string correlationId)
        {
            return new ActivityContextInfo(correlationId);
        }

        public static ActivityContextInfo Create(string correlationId, Guid activityId)
        {
            return new ActivityContextInfo(correlationId, activityId);
        }
    }
}
