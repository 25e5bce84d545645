using System.ComponentModel.DataAnnotations;

namespace JalveTix.DurableTask
{
	/// <summary>
	/// Task waiting in a queue, with an Id, a sequence number and a topic.
	/// </summary>
	public class DurableTaskQueueItem : DurableTaskValue
    {
        /// <summary>
        /// Digital Identification
        /// </summary>
        public long? Id { get; set; }

        /// <summary>
        /// monotonically increased rowId
        /// </summary>
        public long SeqNo{get;set;}


        /// <summary> Ex) Routing key of a Message Queue </summary>
        [StringLength(200)]
        public string Topic { get; set; }


        /// <summary>
        /// Creates a Enqueued Durable Task From An Interface to avoid duplication of IDurableTaskValue
        /// </summary>
        /// <param name="item"></param>
        /// <param name="topic"></param>
        /// <returns></returns>
        public static DurableTaskQueueItem CreateFrom(IDurableTaskValue item, string topic)
        {
            // The copy leaves Id and SeqNo unset.
            DurableTaskQueueItem newItem=new DurableTaskQueueItem();

            ((IDurableTaskValue)newItem).CopyFrom(item);
            // Set after the copy so the topic argument is the one kept.
            newItem.Topic = topic;

            return newItem;
        }

        /// <summary>
        /// Uses the topic of the submitted event.
        /// </summary>
        public static DurableTaskQueueItem CreateFrom(DurableTaskSubmited item)
        {
            DurableTaskQueueItem newItem = CreateFrom(item, item.Topic);
           
            return newItem;
        }
    }
}
