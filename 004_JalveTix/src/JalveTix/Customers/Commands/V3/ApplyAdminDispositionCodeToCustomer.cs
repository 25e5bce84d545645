/*
 * Holds admin disposition data for one customer and service: requester, customer, service, code
 * and an optional next call time. It has no campaign field and implements no interfaces. Its copy
 * constructor duplicates every stored field of another instance.
 */
using System;

namespace JalveTix.Customers.Commands.V3
{
    public class ApplyAdminDispositionCodeToCustomer
    {
        /// <summary>UserId for requester: agent or system</summary>
        public long RequesterUserId { get; set; }
        public long CustomerId { get; set; }
        public long ServiceId { get; set; }

        public int DispositionCode { get; set; }
        public DateTime? NextCallOnDateTime { get; set; }

        #region CONSTRUCTORS
        public ApplyAdminDispositionCodeToCustomer() { }

        public ApplyAdminDispositionCodeToCustomer(long adminUserId, long customerId, long campaignId, long serviceId
                                                , int dispositionCode, DateTime? due_datetime)
            : this()
        {
            RequesterUserId = adminUserId;
            CustomerId = customerId;
            ServiceId = serviceId;
            DispositionCode = dispositionCode;
            NextCallOnDateTime = due_datetime;
        }

        /// <summary>
        /// other must not be null. Every field is a value type, including DateTime?, so the copy
        /// shares no state with the source.
        /// </summary>
        public ApplyAdminDispositionCodeToCustomer(ApplyAdminDispositionCodeToCustomer other)
            : this()
        {
            RequesterUserId = other.RequesterUserId;
            CustomerId = other.CustomerId;
            ServiceId = other.ServiceId;
            DispositionCode = other.DispositionCode;
            NextCallOnDateTime = other.NextCallOnDateTime;
        }
        #endregion
    }
}
