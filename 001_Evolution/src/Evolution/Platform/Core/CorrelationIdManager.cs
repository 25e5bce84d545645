/*
 * Reads and writes the ambient activity id of Trace.CorrelationManager, treating Guid.Empty as no
 * id. GetOrCreateCurrentActivityId reuses the current id or stores a new one, so later calls in
 * the same flow see the same value. SaveActivityIdInto copies that id onto an object.
 */
using System;
using System.Diagnostics;
using System.Reactive.Linq;
using ZALTEVAN.Core.Message;

namespace Evolution.Platform.Core
{
    public static class CorrelationIdManager
    {
        public static Guid CreateNewActivityId()
        {
            Guid newActivityId = Guid.NewGuid();
            Trace.CorrelationManager.ActivityId = newActivityId;
            return Trace.CorrelationManager.ActivityId;
        }

        public static Guid? GetCurrentActivityId()
        {
            Guid? empty = null;
            // Callers get null rather than Guid.Empty when no activity is set.
            if (Trace.CorrelationManager.ActivityId != Guid.Empty) return Trace.CorrelationManager.ActivityId;
            return empty;
        }


        public static Guid GetOrCreateCurrentActivityId()
        {
            if (Trace.CorrelationManager.ActivityId != Guid.Empty) return Trace.CorrelationManager.ActivityId;
            return CreateNewActivityId();
        }

        public static void SaveActivityIdInto(IHaveActivityIdSetter obj)
        {
            Guid activityId = GetOrCreateCurrentActivityId();
            obj.SetActivityId(activityId);
        }
    }
}
