/*
 * Event marking a durable task done, with its completion time.
 */
using System;

namespace JalveTix.DurableTask
{
    public class DurableTaskCompleted : DurableTaskEvent
    {
        public DateTime CompletedOnISODateTime { get; set; }
	}
}
