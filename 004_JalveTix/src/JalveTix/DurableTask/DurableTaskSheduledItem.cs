using System;
using System.ComponentModel.DataAnnotations;

namespace JalveTix.DurableTask
{
	/// <summary>
	/// Task that should be dequeued at Scheduled_UTCDatetime.
	/// </summary>
	public class DurableTaskSheduledItem : DurableTaskValue
    {
        /// <summary>
        /// Digital Identification
        /// </summary>
        public long? Id { get; set; }
        
        /// <summary>
        /// When This Item should be dequeued
        /// </summary>
        public DateTime Scheduled_UTCDatetime { get; set; }


        /// <summary> Ex) Routing key of a Message Queue </summary>
        [StringLength(200)]
        public string Topic { get; set; }

        /// <summary>
        /// Creates a Scheduled Durable Task From An Interface to avoid duplication of IDurableTaskValue
        /// </summary>
        public static DurableTaskSheduledItem CreateFrom(IDurableTaskValue item, DateTime scheduled_utc_time)
        {
            // Topic is not set by this method.
            var newItem = new DurableTaskSheduledItem();

            ((IDurableTaskValue)newItem).CopyFrom(item);
            // Set after the copy so the time argument is the one kept.
            newItem.Scheduled_UTCDatetime = scheduled_utc_time;

            return newItem;
        }

        /// <summary>
        /// Uses the time of the scheduling event.
        /// </summary>
        public static DurableTaskSheduledItem CreateFrom(DurableTaskHasBeenScheduled item)
        {
            var newItem = CreateFrom(item, item.Scheduled_UTCDatetime);
           
            return newItem;
        }
    }
}
