/*
 * Checks conversions of transaction and dialog events. The wire forms of closed and delivered
 * transactions turn into a plain event keyed like the wire form and into a dialog event keyed on
 * the dialog contact. Stream revisions compare and add by value, with null standing for no
 * revision. Each dialog notification names itself after its type.
 */
using System;
using System.Collections.Generic;
using JalveTix.Types.Activities.Dialog;
using JalveTix.Types.DTO;
using JalveTix.Types.Event;
using JalveTix.Types.Transaction;
using Xunit;

namespace Evolution.Tests.Types
{
    public class TransactionEventTests
    {
        [Fact]
        public void TransactionClosedWS_converts_to_plain_and_dialog_events()
        {
            var closedAt = new DateTime(2026, 2, 3, 10, 0, 0);
            var ws = new TransactionClosedWS
            {
                Identifier = "trans/9", EventName = "TransactionClosedWS", Hash = 5, TransactionId = 9, CampaignId = 3, ResolutionCode = 100,
                CustomerId = 7, SegmentId = 2, BurstEnd = true, ClosedTime = closedAt, Contacted = 1, DialogContactId = "dc-123"
            };

            // The plain event keeps the wire identifier, event name and hash unchanged.
            var plain = ws.AsTransactionClosed();
            Assert.Equal(("trans/9", "TransactionClosedWS", 5), (plain.Identifier, plain.EventName, plain.Hash));
            Assert.Equal((9L, 3L, 100L, 7L, 2L, true, 1), (plain.TransactionId, plain.CampaignId, plain.ResolutionCode, plain.CustomerId, plain.SegmentId, plain.BurstEnd, plain.Contacted));
            Assert.Equal(closedAt, plain.ClosedTime);

            // The dialog event is keyed on the dialog contact id and carries its own event name.
            var dialog = ws.AsTransactionClosedDialog();
            Assert.Equal(("dc-123", "dc-123", "TransactionClosedDialog"), (dialog.Identifier, dialog.DialogContactId, dialog.EventName));
            Assert.Equal((9L, 7L, 1), (dialog.TransactionId, dialog.CustomerId, dialog.Contacted));
        }

        [Fact]
        public void TransactionDeliveredWS_converts_to_dialog_and_plain_events()
        {
            var ws = new TransactionDeliveredFromQueueToAgentWS
            {
                Identifier = "trans/9", EventName = "TransactionDeliveredFromQueueToAgentWS", Hash = 5, TransactionId = 9, ServiceId = 4, CampaignId = 3,
                AgentId = 8, SessionId = 6, Channel = 1, DialogContactId = "dc-123", AgentLogin = "ann", CallId = 77, CustomerId = 7
            };

            var dialog = ws.AsTransactionDeliveredFromQueueToAgentDialog();
            Assert.Equal(("dc-123", "TransactionDeliveredFromQueueToAgentDialog", "ann"), (dialog.Identifier, dialog.EventName, dialog.AgentLogin));
            // CallId and CustomerId are nullable on the dialog side.
            Assert.Equal((9L, 4L, 8L, 77L, 7L), (dialog.TransactionId, dialog.ServiceId, dialog.AgentId, dialog.CallId.Value, dialog.CustomerId.Value));

            var plain = ws.AsTransactionDeliveredFromQueueToAgent();
            // The plain form keeps the session id, which the dialog assertions do not check.
            Assert.Equal(("trans/9", 5, 9L, 6L), (plain.Identifier, plain.Hash, plain.TransactionId, plain.SessionId));
        }

        [Fact]
        public void StreamRevision_compares_by_value_and_with_null()
        {
            // Revision 0 is represented as null, so no revision and revision 0 are the same value.
            Assert.Null(StreamRevision.Make(0));
            Assert.True(StreamRevision.Make(0) == null);
            Assert.True(StreamRevision.Make(5) != null);
            // Comparison with null works from either side.
            Assert.False(null == StreamRevision.Make(5));
            Assert.True(StreamRevision.Make(5) == (StreamRevision)5u);
            Assert.True(StreamRevision.Make(5) + 1 == StreamRevision.Make(6));
            // Adding null leaves the revision unchanged.
            Assert.True(StreamRevision.Make(5) + null == StreamRevision.Make(5));
            // Arithmetic past uint.MaxValue wraps to 0 instead of throwing.
            Assert.Equal(0u, (uint)((StreamRevision)uint.MaxValue + 1));
        }

        /// <summary>
        /// Feeds the theory one of each dialog notification type, each built with "dc-123" as its
        /// dialog contact.
        /// </summary>
        public static IEnumerable<object[]> DialogNotifications()
        {
            var at = new DateTime(2026, 1, 1);
            yield return new object[] { new CallEnded("dc-123", at, "hangup", 9, 1) };
            yield return new object[] { new CallEstablished("dc-123", at, "answer", 9, 1, 2) };
            yield return new object[] { new CallHeld("dc-123", at, "hold", 9, 1) };
            yield return new object[] { new CallRetrieved("dc-123", at, "retrieve", 9, 1) };
            yield return new object[] { new TransferMadeNotification("dc-123", "dc-456", at) };
            yield return new object[] { new TransferRequestedNotification("dc-123", "dc-456", at) };
            yield return new object[] { new FastTransferMadeNotification("dc-123", "call-1", at, "100", "200", true) };
            yield return new object[] { new FastTransferRequestedNotification("dc-123", "call-1", at) };
        }

        [Theory]
        [MemberData(nameof(DialogNotifications))]
        public void Dialog_notification_is_named_after_its_type_and_keyed_on_the_dialog_contact(DomainEventBase notification)
        {
            Assert.Equal(notification.GetType().Name, notification.EventName);
            Assert.Equal("dc-123", notification.Identifier);
            // The hash comes from the identifier through the shared MakeHash, so events for the
            // same contact hash alike.
            Assert.Equal(DomainEventBase.MakeHash("dc-123"), notification.Hash);
        }
    }
}
