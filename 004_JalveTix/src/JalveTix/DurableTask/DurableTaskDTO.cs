/*
 * Flat storage shape of a durable task: numeric id, Guid correlation id, topic and command type
 * capped by StringLength, meta, command data and state.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace JalveTix.DurableTask
{
    public class DurableTaskDTO
    {
        public long Id { get; set; }

        public Guid CorrelationId { get; set; }

        [StringLength(200)]
        public string Topic { get; set; }

        public string Meta { get; set; }

        [StringLength(500)]
        public string CommandType { get; set; }

        public string CommandData { get; set; }

        public DurableTaskState State { get; set; }
    }
}
