namespace JalveTix.Types.Activities.Dialog
{
    using JalveTix.Types.Event;

    /// <summary>
    /// Represents a event that tells a tracker that a call was transfered to an agent.
    /// </summary>
    public class TransferedCallReceived : DomainEventBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TransferedCallReceived"/> class.
        /// </summary>
        public TransferedCallReceived()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TransferedCallReceived"/> class.
        /// </summary>
        /// <param name="dialogContactId">DialogContactId</param>
        /// <param name="transactionId">TransactionId</param>
        /// <param name="serviceId">ServiceId</param>
        /// <param name="campaignId">CampaignId</param>
        /// <param name="agentId">AgentId</param>
        /// <param name="transferReceivedOnUTC">TransferReceivedOnUTC</param>
        /// <param name="sessionId">SessionId</param>
        /// <param name="contactId">ContactId</param>
        /// <param name="reason">Reason</param>
        /// <param name="agentLogin">AgentLogin</param>
        /// <param name="agentSkillSet">AgentSkillSet</param>
        /// <param name="callId">CallId</param>
        /// <param name="status">Status</param>
        /// <param name="customerId">CustomerId</param>
        /// <param name="segmentId">SegmentId</param>
        public TransferedCallReceived(string dialogContactId, long transactionId, long serviceId, long campaignId, long agentId, System.DateTime transferReceivedOnUTC, long sessionId, long contactId, string reason, string agentLogin, Dialog.SkillSet agentSkillSet, long? callId, string status, long? customerId, long? segmentId)
            : base("TransferedCallReceived", dialogContactId, DomainEventBase.MakeHash(dialogContactId))
        {
            // The dialog contact id is also passed to the base as the event's key and, hashed, as
            // its partition value, so events for one dialog contact share a hash.
            this.DialogContactId = dialogContactId;
            this.TransactionId = transactionId;
            this.ServiceId = serviceId;
            this.CampaignId = campaignId;
            this.AgentId = agentId;
            this.TransferReceivedOnUTC = transferReceivedOnUTC;
            this.SessionId = sessionId;
            this.ContactId = contactId;
            this.Reason = reason;
            this.AgentLogin = agentLogin;
            this.AgentSkillSet = agentSkillSet;
            // CallId, CustomerId and SegmentId are nullable and may be left unset; the other ids
            // are plain longs and default to zero.
            this.CallId = callId;
            this.Status = status;
            this.CustomerId = customerId;
            this.SegmentId = segmentId;
        }

        /// <summary>
        /// DialogContactId
        /// </summary>
        public string DialogContactId { get; set; }
        /// <summary>
        /// TransactionId
        /// </summary>
        public long TransactionId { get; set; }
        /// <summary>
        /// ServiceId
        /// </summary>
        public long ServiceId { get; set; }
        /// <summary>
        /// CampaignId
        /// </summary>
        public long CampaignId { get; set; }
        /// <summary>
        /// AgentId
        /// </summary>
        public long AgentId { get; set; }
        /// <summary>
        /// TransferReceivedOnUTC
        /// </summary>
        public System.DateTime TransferReceivedOnUTC { get; set; }
        /// <summary>
        /// SessionId
        /// </summary>
        public long SessionId { get; set; }
        /// <summary>
        /// ContactId
        /// </summary>
        public long ContactId { get; set; }
        /// <summary>
        /// Reason
        /// </summary>
        public string Reason { get; set; }
        /// <summary>
        /// AgentLogin
        /// </summary>
        public string AgentLogin { get; set; }
        /// <summary>
        /// AgentSkillSet
        /// </summary>
        public Dialog.SkillSet AgentSkillSet { get; set; }
        /// <summary>
        /// CallId
        /// </summary>
        public long? CallId { get; set; }
        /// <summary>
        /// Status
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// CustomerId
        /// </summary>
        public long? CustomerId { get; set; }
        /// <summary>
        /// SegmentId
        /// </summary>
        public long? SegmentId { get; set; }
    }
}
