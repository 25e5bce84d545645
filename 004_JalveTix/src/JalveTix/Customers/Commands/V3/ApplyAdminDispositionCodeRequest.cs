/*
 * Flat form of the admin disposition command, with plain long ids. It implements the interfaces
 * that expose service, campaign and requester ids. It is built either from raw values or by
 * unwrapping each reference of an ApplyAdminDispositionCodeCommand, which mirrors that command's
 * constructor taking this request.
 */
using System;
using JalveTix.Command;
using JalveTix.Types.Admin.Security;
using JalveTix.Types;
using Evolution.Platform.References;

namespace JalveTix.Customers.Commands.V3
{
    public class ApplyAdminDispositionCodeRequest : ICommand, IHaveServiceId, IHaveCampaignId, IHaveRequesterUserId
    {
        /// <summary>UserId for requester: agent or system</summary>
        public long RequesterUserId { get; set; }
        public long CustomerId { get; set; }
        public long CampaignId { get; set; }
        public long ServiceId { get; set; }

        public int DispositionCode { get; set; }
        public DateTime? NextCallOnDateTime { get; set; }

        #region CONSTRUCTORS
        public ApplyAdminDispositionCodeRequest() { }

        /// <summary>
        /// Stores every argument unchecked, and the due date-time becomes NextCallOnDateTime.
        /// </summary>
        public ApplyAdminDispositionCodeRequest(long adminUserId, long customerId, long campaignId, long serviceId
                                                        , int dispositionCode, DateTime? due_datetime)
            : this()
        {
            RequesterUserId       = adminUserId;
            CustomerId            = customerId;
            CampaignId            = campaignId;
            ServiceId             = serviceId;
            DispositionCode       = dispositionCode;
            NextCallOnDateTime    = due_datetime;
        }


        /// <summary>
        /// The command and all four of its references must be non-null, because AsLong is called on
        /// each. If AsLong returns the number a reference was built from, converting a request to a
        /// command and back yields the same ids, code and date.
        /// </summary>
        public ApplyAdminDispositionCodeRequest(ApplyAdminDispositionCodeCommand command)
            : this()
        {
            RequesterUserId    = command.AdminUserRef.AsLong();
            CustomerId         = command.CustomerRef.AsLong();
            CampaignId         = command.CampaignRef.AsLong();
            ServiceId          = command.ServiceRef.AsLong();

            DispositionCode    = command.DispositionCode;
            NextCallOnDateTime = command.NextCallOnDateTime;
        }
        #endregion
    }
}
