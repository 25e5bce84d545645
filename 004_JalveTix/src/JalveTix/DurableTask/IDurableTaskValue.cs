using System;

namespace JalveTix.DurableTask
{
    /// <summary>
    /// State stored for a durable task, with the command serialised as type and data strings.
    /// </summary>
    public interface IDurableTaskValue
    {
        /// <summary>
        /// Identies the correlation_id of parent message,
        /// </summary>
        string CorrelationId { get; set; }

        string Meta { get; set; }

        /// <summary>
        /// Command's qualified type
        /// </summary>
        string CommandType { get; set; }

        /// <summary>
        ///  Serialised command data
        /// </summary>
        string CommandData { get; set; }
        
        /// <summary>
        /// Counts failures for this task.
        /// </summary>
        int FailuresCount { get; set; }
    }

    

    /// <summary>
    /// Object that describes the current durable task being handled by the component for continuing
    /// long lived operations in background (>OneSecondTimeout)
    /// </summary>
    public interface IHaveDurableTaskValue
    {
        /// <summary>
        /// Holds the concrete DurableTaskValue type, not the interface.
        /// </summary>
        DurableTaskValue DurableTask { get; set;}
    }
}
