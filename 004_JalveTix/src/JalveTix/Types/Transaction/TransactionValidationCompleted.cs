/*
 * Domain event reporting a validation's status and reason. It shares a CorrelationId field with
 * TransactionValidationStarted.
 */
using JalveTix.Types.Event;

namespace JalveTix.Types.Transaction
{
    public class TransactionValidationCompleted : DomainEventBase
    {
        public string CorrelationId;
        public long TransactionId;
        public long CampaignId;
        public ETransactionValidationStatus ValidationStatus;
        public string Reason;
    }
}
