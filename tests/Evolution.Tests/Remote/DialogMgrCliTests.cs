/*
 * Drives the DialogMgrCli operations end to end against two stub servers. The registry stub runs
 * on the default port, and the dialog service stub runs on a free port and is announced to the
 * registry so the client can find it. One dialog is taken through get-or-add, lookup, messages, a
 * transaction relation, a context update, disposal and paged cleanup. Campaign deletes come next,
 * then a check that a service error becomes the call's exception. Dialog state lives in the stub's
 * Store, which the test reads and adjusts directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Evolution.DialogMgr.Cli;
using Evolution.Platform.TextMessages;
using JalveTix.Types.Activities.Dialog;
using JalveTix.Types.Activities.Dialog.Command;
using Stubs.Servers;
using ZALTEVAN.Core;
using Xunit;

namespace Evolution.Tests.Remote
{
    /// <summary>DialogMgrCli looks up the registry at its default port, 8085.</summary>
    [Collection("registry-8085")]
    public class DialogMgrCliTests
    {
        [Fact]
        public async Task Operations_reach_the_dialog_service_through_the_registry()
        {
            var log = new RemoteLogger();
            // One fixed UTC time is used for every timestamp, so the MaxDate filters below give
            // predictable counts.
            var t = new DateTime(2026, 12, 1, 10, 0, 0, DateTimeKind.Utc);
            using (var registry = new RegistryServer(Remote.DefaultRegistryPort).Start())
            using (var dialogs = (DialogServiceServer)new DialogServiceServer(Remote.FreePort()).Start())
            {
                // Announcing the dialog service's routes lets the client's registry lookup resolve
                // them to the stub's free port.
                RegistryAnnouncer.Announce(Remote.DefaultRegistryPort, dialogs, DialogServiceServer.Routes);
                // As a using declaration, cli is disposed at the end of the block, before the two
                // servers in the enclosing using statements.
                using var cli = new DialogMgrCli(log);

                var to_add = new DialogToAddDTO { User = "ana", ProviderId = "whatsapp", CreatedOn = t, DialogContextNamespace = "default",
                                                  DialogContextUpdate = new Dictionary<string, object> { ["lang"] = "es" } };
                var added = await cli.GetOrAddDialog(new GetOrAddDialogRequest { DialogToAdd = to_add });
                Assert.True(added.DialogAdded);
                var id = added.Dialog.DialogId;
                // The same request a second time finds the existing dialog, so nothing is added
                // and the id is unchanged.
                var again = await cli.GetOrAddDialog(new GetOrAddDialogRequest { DialogToAdd = to_add });
                Assert.False(again.DialogAdded);
                Assert.Equal(id, again.Dialog.DialogId);
                Assert.Equal("ana", (await cli.GetDialog(new GetDialogRequest { DialogId = id })).Dialog.User);
                Assert.Equal(new[] { id }, (await cli.GetActiveDialogsByProvider(new GetActiveDialogsByProviderRequest { ProviderId = "whatsapp" })).Dialogs.Select(d => d.DialogId));

                var message = new TextMessage { DialogId = id, MessageId = "m1", ProviderId = "whatsapp", ProviderMId = "pm1", Content = "hola", CreatedTimeUTC = t };
                Assert.False((await cli.AddMessage(new AddMessageRequest { Message = message })).MessageExists);
                // Adding the same message again reports MessageExists, so a repeat is detected
                // rather than stored twice.
                Assert.True((await cli.AddMessage(new AddMessageRequest { Message = message })).MessageExists);
                Assert.Equal(new[] { "hola" }, (await cli.GetMessages(new GetMessagesRequest { DialogId = id })).Messages.Select(m => m.Message));
                // Deleting by provider and provider message id returns the id of the message that
                // was removed.
                Assert.Equal("m1", (await cli.DeleteMessageByProviderMessageId(new DeleteMessageRequest { Message = new TextMessage { ProviderId = "whatsapp", ProviderMId = "pm1" } })).MessageId);
                Assert.Empty((await cli.GetMessages(new GetMessagesRequest { DialogId = id })).Messages);

                var relation = await cli.AddDialogTransactionRelation(new AddDialogTransactionRelationRequest { Relation = new DialogTransactionRelationToAddDTO { DialogId = id, TransactionId = 77, CreatedOn = t } });
                Assert.True(relation.RelationAdded);
                Assert.Equal(77, relation.Relation.TransactionId);

                // The update merges into the "default" namespace: "lang" from creation survives
                // next to the new "step".
                var updated = await cli.UpdateDialogContext(new UpdateDialogContextRequest(id, new Dictionary<string, object> { ["step"] = "2" }, "default"));
                Assert.Equal(id, updated.Dialog.DialogId);
                Assert.Equal(new[] { "lang", "step" }, dialogs.Store.GetContext(id, "default").Keys.OrderBy(k => k));

                var contact = new NewDialogContact("c1", "agg1", "d-call", "inbound", t, "call", 1, "from", "to");
                Assert.True((await cli.GetOrAddCallDialog(new GetOrAddCallDialogRequest { NewDialogContact = contact, DialerDevice = "dev" })).DialogAdded);
                // The same contact used for a doc dialog finds the call dialog just made, so
                // nothing is added.
                Assert.False((await cli.GetOrAddDocDialog(new GetOrAddDocDialogRequest { NewDialogContact = contact })).DialogAdded);

                Assert.True(await cli.DisposeDialog(new DisposeDialogRequest { DialogId = id, DisposedOn = t }));
                // A second dispose of the same dialog reports false.
                Assert.False(await cli.DisposeDialog(new DisposeDialogRequest { DialogId = id, DisposedOn = t }));

                // A MaxDate one day after creation covers the dialog, which removes 1 dialog and
                // its 1 relation and reports completion.
                var paged = await cli.PagedDeleteDialogsWithoutCampaign(new PagedDeleteDialogsWithoutCampaignRequest { MaxDate = t.AddDays(1) });
                Assert.Equal((1L, 1L, true, id), (paged.DeletedDialogsCount, paged.DeletedTransactionRelationsCount, paged.IsCompleted, paged.LastDialogId));

                // Campaign deletes: one dialog per call of the paged form, all at once otherwise.
                dialogs.Store.PageSize = 1;
                foreach (var user in new[] { "u1", "u2", "u3" })
                {
                    var d = await cli.GetOrAddDialog(new GetOrAddDialogRequest { DialogToAdd = new DialogToAddDTO { User = user, ProviderId = "web", CreatedOn = t } });
                    // The three new dialogs are tied to campaign 9 directly in the stub's store.
                    dialogs.Store.SetCampaign(d.Dialog.DialogId, 9);
                }
                var page = await cli.PagedDeleteDialogsForCampaign(new PagedDeleteDialogsForCampaignRequest { CampaignId = 9, MaxDate = t });
                // With PageSize 1, one call deletes a single dialog and reports that more remain.
                // A MaxDate equal to the creation time still matches, so the date bound is
                // inclusive.
                Assert.Equal((1L, false), (page.DeletedDialogsCount, page.IsCompleted));
                // The non-paged form removes the remaining two in one call.
                Assert.Equal(2, (await cli.DeleteDialogsForCampaign(new DeleteDialogsRequest { CampaignId = 9, MaxDate = t })).DeletedDialogs);

                // The service's error comes back as the call's exception.
                var error = await Assert.ThrowsAnyAsync<Exception>(() => cli.GetDialog(new GetDialogRequest { DialogId = id }));
                // The paged cleanup already deleted this dialog, so the service answers with its
                // not-found error. GetOriginalException unwraps it to the service's message.
                Assert.Contains($"dialog '{id}' not found", error.GetOriginalException().Message);
            }
        }
    }
}
