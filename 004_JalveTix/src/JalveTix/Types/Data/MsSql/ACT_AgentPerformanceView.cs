using System;

namespace JalveTix.Types.Data.MsSql
{
    /// <summary>
    /// Row of the agent performance view: the transaction counts of one agent
    /// (the same data as TransactionCounters, under the view's column names).
    /// </summary>
    [Serializable]
    public class ACT_AgentPerformanceView
    {
        public string Id { get; set; }
        public long AgentId { get; set; }
        public long ClosedTransactionCount { get; set; }
        public long FaceToFaceTransCount { get; set; }
        public long InboundTransCount { get; set; }
        public long NonSCTransactionCount { get; set; }
        public long NotContactedTransactionCount { get; set; }
        public long OutboundTransCount { get; set; }
        public long PreviewTransCount { get; set; }
        public long SCNegativeTransactionCount { get; set; }
        public long SCPositiveTransactionCount { get; set; }
    }
}
