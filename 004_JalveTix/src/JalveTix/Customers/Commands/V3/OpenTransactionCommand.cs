/*
 * Command carrying references to a transaction and to its customer, campaign, service and user.
 * Each is held as a reference object rather than a raw id.
 */
using JalveTix.Command;
using Evolution.Platform.References;

namespace JalveTix.Customers.Commands.V3
{
    public class OpenTransactionCommand : ICommand
    {
        /// <summary>UserId for requester: agent or system</summary>
        public TransactionReference TransactionRef { get; set; }
        public CustomerReference CustomerRef { get; set; }
        public CampaignReference CampaignRef { get; set; }
        public ServiceReference ServiceRef { get; set; }
        public UserReference UserRef { get; set; }

        #region CONSTRUCTORS
        public OpenTransactionCommand() { }

        /// <summary>
        /// Stores each reference exactly as passed; none is checked for null.
        /// </summary>
        public OpenTransactionCommand(TransactionReference transactionRef, CustomerReference customerRef, CampaignReference campaignRef, ServiceReference serviceRef, UserReference userRef)
            : this()
        {
            TransactionRef = transactionRef;
            CustomerRef = customerRef;
            CampaignRef = campaignRef;
            ServiceRef = serviceRef;
            UserRef     = userRef;
        }
        #endregion


     }
}
