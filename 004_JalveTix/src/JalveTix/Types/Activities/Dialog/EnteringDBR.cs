/*
 * Serializable domain event for a dialog contact entering DBR, keyed by the contact id and
 * MakeHash of it in DomainEventBase.
 */
using JalveTix.Types.Event;
using System;

namespace JalveTix.Types.Activities.Dialog
{

    [Serializable]
    public class EnteringDBR : DomainEventBase
    {
        public EnteringDBR()
        {
        }

        /// <summary>
        /// Fills all nine properties from the arguments. CampaignId and TransactionId may be null
        /// while StrategyId may not, and the dbrurl argument lands in DBRUrl.
        /// </summary>
        public EnteringDBR(string dialogContactId, DateTime startTimeUTC, string reason,
     long? campaignId, long strategyId, long? transactionId, string state, string routePoint, string dn
             , string dbrurl)
       : base("EnteringDBR", dialogContactId, MakeHash(dialogContactId))
        {
            Reason = reason;
            StartTimeUTC = startTimeUTC;
            CampaignId = campaignId;
            StrategyId = strategyId;
            TransactionId = transactionId;
            State = state;
            RoutePoint = routePoint;
            Dn = dn;
            DBRUrl=dbrurl;
        }

        public DateTime StartTimeUTC
        {
            get;
            set;
        }

        public string Reason
        {
            get;
            set;
        }

        public long? CampaignId
        {
            get;
            set;
        }

        /// <summary>
        /// A plain long, so an unset StrategyId reads as 0 rather than null.
        /// </summary>
        public long StrategyId
        {
            get;
            set;
        }

        public long? TransactionId
        {
            get;
            set;
        }

        public string State
        {
            get;
            set;
        }

        public string RoutePoint
        {
            get;
            set;
        }

        public string Dn { get; set; }

        public string DBRUrl { get; set; }
    }
}
