/*
 * Event recording a task's start: command type and data, start time, and an optional completion
 * deadline.
 */
using System;

namespace JalveTix.DurableTask
{
	public class DurableTaskStarted : DurableTaskEvent
    {
        public string CommandType { get; set; }
        public string CommandData { get; set; }
        public DateTime StartedOn_ISODateTime { get; set; }
        public DateTime? CompletionDeadline_ISODateTime { get; set; }
	}
}
