using System;
using System.Collections.Generic;

namespace JalveTix.Types.ActiveAgent
{
    /// <summary>
    /// Public properties for an active agent  
    /// </summary>
    public class ActiveAgentState
    {
        public long AgentId { get; set; }
        public AgentState AgentState { get; set; }
        public List<ActiveTransaction> ActiveTransactions { get; set; }
        public long IdService { get; set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public ActiveAgentState()
        {
            // The list is created at construction, so a new state has no transactions rather than
            // a null list.
            ActiveTransactions = new List<ActiveTransaction>();
        }
    }

    /// <summary>
    /// Public properties for an active transaction  
    /// </summary>
    public class ActiveTransaction
    {
        /// <summary>
        /// Identifier for the transaction
        /// </summary>
        public long TransactionId { get; set; }
        /// <summary>
        /// indentifier of the channel connected with EDA
        /// </summary>
        public int Channel { get; set; }
        /// <summary>
        /// Identifier for the agent related with the transaction
        /// </summary>
        public long AgentId { get; set; }
        /// <summary>
        /// Session identifier in a 10.x platform
        /// </summary>
        public long SessionId { get; set; }
        /// <summary>
        /// Identifier for the campaign related with the transaction
        /// </summary>
        public long IdCampaign { get; set; }
        /// <summary>
        /// Datetime on which the transaction started
        /// </summary>
        public DateTime StartedOn { get; set; }
    }
}
