/*
 * Command that applies an admin disposition code to a customer in a campaign and service, with
 * every id wrapped in a reference type. It can be built from references directly or from an
 * ApplyAdminDispositionCodeRequest. ApplyAdminDispositionCodeRequest has a matching constructor
 * that unwraps the references with AsLong, so values can be converted in both directions.
 */
using System;

using JalveTix.Command;
using Evolution.Platform.References;
using JalveTix.Types;

namespace JalveTix.Customers.Commands.V3
{
    public class ApplyAdminDispositionCodeCommand : ICommand
    {
        public UserReference AdminUserRef { get; set; }
        public CustomerReference CustomerRef { get; set; }
        public CampaignReference CampaignRef { get; set; }
        public ServiceReference ServiceRef { get; set; }
        
        public int DispositionCode { get; set; }
        /// <summary>
        /// Optional; null leaves the command without a next call time.
        /// </summary>
        public DateTime? NextCallOnDateTime { get; set; }

        #region CONSTRUCTORS
        public ApplyAdminDispositionCodeCommand() { }

        public ApplyAdminDispositionCodeCommand(UserReference adminUserId, CustomerReference customerId, CampaignReference campaignId, ServiceReference serviceId, int dispositionCode, DateTime? due_datetime)
            : this()
        {
            AdminUserRef = adminUserId;
            CustomerRef = customerId;
            CampaignRef = campaignId;
            ServiceRef = serviceId;
            DispositionCode = dispositionCode;
            NextCallOnDateTime = due_datetime;
        }

        /// <summary>
        /// Unlike the other constructor this one does not chain to this(). req must not be null.
        /// Each long id is passed as its decimal text, so a customer id of 42 becomes the reference
        /// string "42".
        /// </summary>
        public ApplyAdminDispositionCodeCommand(ApplyAdminDispositionCodeRequest req)
        {
            AdminUserRef = new UserReference(req.RequesterUserId.ToString());
            CustomerRef = new CustomerReference(req.CustomerId.ToString());
            CampaignRef = new CampaignReference(req.CampaignId.ToString());
            ServiceRef = new ServiceReference(req.ServiceId.ToString());

            DispositionCode = req.DispositionCode;
            NextCallOnDateTime = req.NextCallOnDateTime;
        }
        #endregion
    }
}
