/*
 * Defines two domain events for the customer V3 flow. Each event carries typed platform references
 * as settable properties. AdminCallDispositionAppliedEvent records a disposition code applied by
 * an admin user to a transaction, with an optional next-call time. It can be built field by field
 * or from an ApplyAdminDispositionCodeCommand plus a transaction reference.
 * TransactionOpenedEventV3 copies the five references of an OpenTransactionCommand.
 */
using JalveTix.Customers.Commands.V3;
using JalveTix.Types.Event;
using System;
using JalveTix.Types.Data.MsSql;

namespace JalveTix.Customers.Events.V3
{
    //  Apply Disposition Code
    public class AdminCallDispositionAppliedEvent : IDomainEvent
    {
        public string Identifier { get; protected set; }
        public global::Evolution.Platform.References.TransactionReference TransactionReference { get; set; }
        public global::Evolution.Platform.References.UserReference AdminUserId { get; set; }
        public global::Evolution.Platform.References.CustomerReference CustomerId { get; set; }
        public global::Evolution.Platform.References.CampaignReference CampaignId { get; set; }
        public global::Evolution.Platform.References.ServiceReference ServiceId { get; set; }

        public int DispositionCode { get; set; }
        /// <summary>
        /// Null when no follow-up call time is given; both filling constructors pass the value
        /// through unchanged.
        /// </summary>
        public DateTime? NextCallOnDateTime { get; set; }

        public AdminCallDispositionAppliedEvent()
        {
            // The prefix is followed by a fresh GUID, so two events built from identical inputs
            // still get different identifiers. Both other constructors chain here through this().
            Identifier = "AdminCallDispEvent-" + Guid.NewGuid().ToString();
        }

        public AdminCallDispositionAppliedEvent(global::Evolution.Platform.References.TransactionReference transactionReference, global::Evolution.Platform.References.UserReference adminUserId, global::Evolution.Platform.References.CustomerReference customerId, global::Evolution.Platform.References.CampaignReference campaignId, global::Evolution.Platform.References.ServiceReference serviceId, int dispositionCode, DateTime? due_datetime) : this()
        {
            TransactionReference = transactionReference;
            AdminUserId = adminUserId;
            CustomerId = customerId;
            CampaignId = campaignId;
            ServiceId = serviceId;

            DispositionCode = dispositionCode;
            NextCallOnDateTime = due_datetime;
        }

        public AdminCallDispositionAppliedEvent(ApplyAdminDispositionCodeCommand adminDispCode, global::Evolution.Platform.References.TransactionReference transationId) : this()
        {
            // The transaction reference comes from the second argument, not from the command;
            // every other field is copied from the command.
            TransactionReference = transationId;

            AdminUserId = adminDispCode.AdminUserRef;
            CustomerId = adminDispCode.CustomerRef;
            CampaignId = adminDispCode.CampaignRef;
            ServiceId = adminDispCode.ServiceRef;

            DispositionCode = adminDispCode.DispositionCode;
            NextCallOnDateTime = adminDispCode.NextCallOnDateTime;
        }
    }

    public class TransactionOpenedEventV3 : IDomainEvent
    {
        /// <summary>
        /// No constructor in this class assigns it, and the setter is protected, so it stays null
        /// unless a derived class sets it.
        /// </summary>
        public string Identifier { get; protected set; }
        public global::Evolution.Platform.References.TransactionReference TransactionRef { get; set; }
        public global::Evolution.Platform.References.CustomerReference CustomerRef { get; set; }
        public global::Evolution.Platform.References.CampaignReference CampaignRef { get; set; }
        public global::Evolution.Platform.References.ServiceReference ServiceRef { get; set; }
        public global::Evolution.Platform.References.UserReference UserRef { get; set; }

        public TransactionOpenedEventV3() { }

        /// <summary>
        /// Copies the command's five references one to one; the command must not be null.
        /// </summary>
        public TransactionOpenedEventV3(OpenTransactionCommand command) : this()
        {
            TransactionRef = command.TransactionRef;
            CustomerRef = command.CustomerRef;
            CampaignRef = command.CampaignRef;
            ServiceRef = command.ServiceRef;
            UserRef = command.UserRef;
        }
    }
}
