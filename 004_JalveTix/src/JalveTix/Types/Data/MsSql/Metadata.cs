using System;
using System.Collections.Generic;

namespace JalveTix.Types.Data.MsSql
{
    /// <summary>
    /// Headers of a message or stored event (the Meta column of the event store), as name/value text.
    /// </summary>
    [Serializable]
    public class Metadata : Dictionary<string, string>
    {
        /// <summary>
        /// Header that carries the activity id.
        /// </summary>
        public const string ActivityIdKey = "evo-activity-id";

        public Metadata()
        {
        }

        /// <summary>
        /// Copies every header of other into this one; a header already here takes other's value.
        /// </summary>
        public void Merge(IDictionary<string, string> other)
        {
            foreach (var kv in other)
            {
                this[kv.Key] = kv.Value;
            }
        }

        /// <summary>
        /// Guid.Empty when the header is absent or is not a Guid.
        /// </summary>
        public Guid GetActivityId()
        {
            string value;
            Guid activity_id;
            if (!TryGetValue(ActivityIdKey, out value) || !Guid.TryParse(value, out activity_id))
            {
                return Guid.Empty;
            }
            return activity_id;
        }

        public void SetActivityId(Guid activityId)
        {
            this[ActivityIdKey] = activityId.ToString();
        }
    }
}
