/*
 * Event classes for recording uploads, transaction closing, closed activities and queue-to-agent
 * delivery, built on DomainEventBase. The WS variants are turned by their As methods into either a
 * dialog variant, whose Identifier is the DialogContactId, or a plain variant that keeps the WS
 * event's own Identifier, EventName and Hash. The conversions copy members one by one in object
 * initializers, so a member added to a class is only carried over once it is also added to each
 * conversion that needs it.
 */
using System;
using JalveTix.Types.Event;

namespace JalveTix.Types.Transaction
{
    // New EvolutionNet Events

    public class RecordingUploaded : DomainEventBase
    {
        public long RecordingId;
        public long RecorderId;
        public long CampaignId;
        public long ContactId;
        public long TransactionId;
        public DateTime StartTime;
        public DateTime EndTime;
        public string Extension;
        public string FilePath;

        /// <summary>
        /// Passes the base an event name, an identifier made by appending the transaction id to
        /// "trans/" (transaction 42 gives "trans/42"), and the MakeHash value of the campaign id.
        /// </summary>
        public RecordingUploaded(long transactionId, long recordingId, long recorderId, long campaignId, long contactId, DateTime startTime, DateTime endTime, string extension, string filePath)
            : base("RecordingUploaded", Convert.ToString("trans/")+transactionId.ToString(), MakeHash(campaignId))
        {
            TransactionId = transactionId;
            RecordingId = recordingId;
            RecorderId = recorderId;
            CampaignId = campaignId;
            ContactId = contactId;
            StartTime = startTime;
            EndTime = endTime;
            Extension = extension;
            FilePath = filePath;
        }

        /// <summary>
        /// Leaves every field at its default value, so code using this constructor must set the
        /// fields itself.
        /// </summary>
        public RecordingUploaded()
        {
        }
    }

    /// <summary>
    /// Has no constructor, so its fields are filled by object initializers such as those in
    /// TransactionClosedWS.
    /// </summary>
    public class TransactionClosed : DomainEventBase
    {
        public long TransactionId;
        public long CampaignId;
        public long ResolutionCode;
        public long CustomerId;
        public long SegmentId;
        public bool BurstEnd;
        public DateTime ClosedTime;
        public int Contacted; // 1 - contact has been attempted
    }

    public class TransactionClosedDialog : TransactionClosed
    {
        public string DialogContactId;
    }

    public class TransactionClosedWS : TransactionClosedDialog
    {
        /// <summary>
        /// Turns the web service event into the plain event, keeping its identity and hash;
        /// DialogContactId is dropped.
        /// </summary>
        public TransactionClosed AsTransactionClosed()
        {
            return new TransactionClosed
            {
                Identifier = this.Identifier,
                EventName = EventName,
                Hash = Hash,
                TransactionId = TransactionId,
                BurstEnd = BurstEnd,
                CampaignId = CampaignId,
                ClosedTime = ClosedTime,
                CustomerId = CustomerId,
                ResolutionCode = ResolutionCode,
                SegmentId = SegmentId,
                Contacted = Contacted
            }; 
        }

        public TransactionClosedDialog AsTransactionClosedDialog()
        {
            // The new event's Identifier becomes DialogContactId and its EventName is fixed to
            // "TransactionClosedDialog", while each TransactionClosed field is copied unchanged.
            return new TransactionClosedDialog
            {
                DialogContactId = DialogContactId,
                Identifier = DialogContactId,
                EventName = "TransactionClosedDialog",
                Hash = MakeHash(Identifier),
                TransactionId = TransactionId,
                BurstEnd = BurstEnd,
                CampaignId = CampaignId,
                ClosedTime = ClosedTime,
                CustomerId = CustomerId,
                ResolutionCode = ResolutionCode,
                SegmentId = SegmentId,
                Contacted = Contacted
            }; 
        }
    }

    /// <summary>
    /// Adds only a closing time to the base event members.
    /// </summary>
    public class ClosedActivity : DomainEventBase
    {
        public DateTime ClosedTime { get; set; }
    }

    public class TransactionDeliveredFromQueueToAgentWS : TransactionDeliveredFromQueueToAgentDialog
    {
        public TransactionDeliveredFromQueueToAgentDialog AsTransactionDeliveredFromQueueToAgentDialog()
        {
            // As in TransactionClosedWS, the dialog copy takes DialogContactId as its Identifier
            // and a fixed EventName, and it also carries the contact, reason, agent, call, status,
            // customer and segment members.
            return new TransactionDeliveredFromQueueToAgentDialog
            {
                DialogContactId = DialogContactId,
                Identifier = DialogContactId,
                EventName = "TransactionDeliveredFromQueueToAgentDialog",

                Hash = MakeHash(Identifier),
                TransactionId = TransactionId,
                ServiceId = ServiceId,
                CampaignId = CampaignId,
                AgentId = AgentId,
                DeliveredFromQueueTime = DeliveredFromQueueTime,
                SessionId = SessionId,
                Channel = Channel,
                DeliveredAsAdditional = DeliveredAsAdditional,

                ContactId = ContactId,
                Reason = Reason,

                AgentLogin = AgentLogin,
                AgentSkillSet = AgentSkillSet,
                CallId = CallId,
                Status = Status,

                CustomerId = CustomerId,
                SegmentId = SegmentId
            }; 
        }

        public TransactionDeliveredFromQueueToAgent AsTransactionDeliveredFromQueueToAgent()
        {
            // Keeps this event's Identifier, EventName and Hash, but copies only the transaction,
            // service, campaign, agent, timing, session, channel and additional-delivery members;
            // ContactId, Reason, AgentLogin, AgentSkillSet, CallId, Status, CustomerId and
            // SegmentId are not set here.
            return new TransactionDeliveredFromQueueToAgent
            {
                Identifier = Identifier,
                EventName = EventName,
                Hash = Hash,
                TransactionId = TransactionId,
                ServiceId = ServiceId,
                CampaignId = CampaignId,
                AgentId = AgentId,
                DeliveredFromQueueTime = DeliveredFromQueueTime,
                SessionId = SessionId,
                Channel = Channel,
                DeliveredAsAdditional = DeliveredAsAdditional
            }; 
        }
    }
}
