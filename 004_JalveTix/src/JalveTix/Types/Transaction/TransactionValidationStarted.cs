/*
 * Domain event that opens a transaction validation. It carries the requesting agent and service,
 * the campaign, customer and segment, the dialing mode, and the phone details.
 */
using System;
using JalveTix.Types.Event;

namespace JalveTix.Types.Transaction
{
    public class TransactionValidationStarted : DomainEventBase
    {
        public string CorrelationId;

        public long TransactionId;

        /// <summary>
        /// Bot fijo que generó la petición de consulta a la cola.
        /// </summary>
        public Nullable<long> BotId;


        public long RequestingAgentId;

        public long RequestingServiceId;

        public long CampaignId;

        public long CustomerId;
        public long SegmentId;
        public Nullable<long> SkillId;

        public EModoMarcacion DialingMode;

        public string TrunkAccessCode;
        public string PhoneNumber;
        public string ControlDevice;

        /// <summary>
        /// The optional values use Nullable&lt;long&gt;, so an unset timeout, locator, skill or bot
        /// stays null rather than 0.
        /// </summary>
        public Nullable<long> NoAnswerTimeout;

        public Nullable<long> LocatorId;
    }
}
