/*
 * Checks how durable task values move between submitted and scheduled events, queue and scheduled
 * items, and retried values. Each conversion keeps correlation id, meta, command type and command
 * data, and converting back to a value adds one failure. The submitted event also survives a JSON
 * round trip that relies on embedded type names.
 */
using System;
using JalveTix.DurableTask;
using Newtonsoft.Json;
using Xunit;

namespace Evolution.Tests.Types
{
    public class DurableTaskTests
    {
        /// <summary>
        /// This shared fixture has correlation id "c-0" and one failure; the events below replace
        /// the correlation id with their own.
        /// </summary>
        static DurableTaskValue Task() =>
            new DurableTaskValue { CorrelationId = "c-0", Meta = "m", CommandType = "Saga", CommandData = "{\"a\":1}", FailuresCount = 1 };

        [Fact]
        public void Submitted_task_becomes_a_queue_item_with_its_topic()
        {
            // The constructor's correlation id replaces "c-0", and the remaining fields are copied
            // from the value.
            var submitted = new DurableTaskSubmited("c-1", Task()) { Topic = "high" };
            Assert.Equal("c-1", submitted.CorrelationId);
            Assert.Equal("m", submitted.Meta);
            Assert.Equal("Saga", submitted.CommandType);
            Assert.Equal("{\"a\":1}", submitted.CommandData);
            Assert.Equal(1, submitted.FailuresCount);

            var item = DurableTaskQueueItem.CreateFrom(submitted);
            Assert.Equal("high", item.Topic);
            Assert.Equal("c-1", item.CorrelationId);
            Assert.Equal("Saga", item.CommandType);
            // The queue item takes the event's Topic, and its Id stays null.
            Assert.Null(item.Id);
            // The overload with a topic argument builds an item straight from a value.
            Assert.Equal("low", DurableTaskQueueItem.CreateFrom(Task(), "low").Topic);
        }

        [Fact]
        public void Scheduled_task_keeps_its_due_time_in_utc()
        {
            var when = new DateTime(2024, 3, 1, 10, 0, 0, DateTimeKind.Utc);
            var scheduled = new DurableTaskHasBeenScheduled("c-2", Task(), when);
            Assert.Equal("c-2", scheduled.CorrelationId);
            Assert.Equal("{\"a\":1}", scheduled.CommandData);
            Assert.Equal(when, scheduled.Scheduled_UTCDatetime);

            // The scheduled item keeps the UTC due time and the meta, and has no topic.
            var item = DurableTaskSheduledItem.CreateFrom(scheduled);
            Assert.Equal(when, item.Scheduled_UTCDatetime);
            Assert.Equal("c-2", item.CorrelationId);
            Assert.Equal("m", item.Meta);
            Assert.Null(item.Topic);
        }

        [Fact]
        public void Retried_value_counts_one_more_failure()
        {
            // Converting back to a value adds one failure: the fixture's 1 becomes 2, and a second
            // conversion gives 3.
            var retry = DurableTaskValue.From(DurableTaskQueueItem.CreateFrom(Task(), "t"));
            Assert.Equal(2, retry.FailuresCount);
            Assert.Equal("c-0", retry.CorrelationId);
            Assert.Equal("Saga", retry.CommandType);
            Assert.Equal(3, DurableTaskValue.From(retry).FailuresCount);
        }

        [Fact]
        public void Task_events_round_trip_as_stored_events()
        {
            // TypeNameHandling.All writes the runtime type into the JSON, so DeserializeObject
            // without a target type can still return a DurableTaskSubmited.
            var settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All };
            var json = JsonConvert.SerializeObject(new DurableTaskSubmited("c-3", Task()) { Topic = "t" }, settings);
            var back = Assert.IsType<DurableTaskSubmited>(JsonConvert.DeserializeObject(json, settings));
            Assert.Equal("c-3", back.CorrelationId);
            Assert.Equal("m", back.Meta);
            Assert.Equal("t", back.Topic);
            Assert.Equal("Saga", back.CommandType);
        }
    }
}
