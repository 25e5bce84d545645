/*
 * Event recording a task failure with its reason, a timeout flag and time.
 */
using System;

namespace JalveTix.DurableTask
{
	public class DurableTaskFailed : DurableTaskEvent
    {
        public String Reason { get; set; }
        public Boolean IsTimeout { get; set; }
        public DateTime FailedOn_ISODatetime { get; set; }
	}
}
