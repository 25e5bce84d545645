// Stands in for the dialog service (not in this repository) that 001 DialogMgrCli reaches through
// the registry: one POST + JSON route per operation, "v1/Dialogs/<Op>", answered from a small
// in-memory store of dialogs, messages and dialog-transaction relations (DialogStore), so each
// answer is of the operation's response type and built from the request.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using JalveTix.Types.Activities.Dialog;
using JalveTix.Types.Activities.Dialog.Command;
using JalveTix.Types.Activities.Message;

namespace Stubs.Servers
{
    public class DialogServiceServer : StubHttpServer
    {
        public static readonly string[] Routes =
        {
            "v1/Dialogs/GetOrAddDialog", "v1/Dialogs/GetOrAddCallDialog", "v1/Dialogs/GetOrAddDocDialog",
            "v1/Dialogs/GetDialog", "v1/Dialogs/GetActiveDialogsByProvider", "v1/Dialogs/AddMessage",
            "v1/Dialogs/DeleteMessageByProviderMessageId", "v1/Dialogs/GetMessages", "v1/Dialogs/DisposeDialog",
            "v1/Dialogs/AddDialogTransactionRelation", "v1/Dialogs/DeleteDialogs",
            "v1/Dialogs/PagedDeleteDialogsForCampaign", "v1/Dialogs/PagedDeleteDialogsWithoutCampaign",
            "v1/Dialogs/UpdateDialogContext",
        };

        public DialogStore Store { get; }

        public DialogServiceServer(int port, DialogStore store = null) : base(port)
        {
            Store = store ?? new DialogStore();
        }

        protected override Reply Handle(string method, string path, string body, Func<string, string> header)
        {
            if (method != "POST" || !path.StartsWith("v1/Dialogs/"))
                return null;
            var s = Store;
            switch (path.Substring("v1/Dialogs/".Length))
            {
                case "GetOrAddDialog": return Ok(s.GetOrAddDialog(Read<GetOrAddDialogRequest>(body)));
                case "GetOrAddCallDialog":
                    var call = Read<GetOrAddCallDialogRequest>(body);
                    return Ok(new GetOrAddCallDialogResponse { DialogAdded = s.AddContact(call.NewDialogContact), NewDialogContact = call.NewDialogContact });
                case "GetOrAddDocDialog":
                    var doc = Read<GetOrAddDocDialogRequest>(body);
                    return Ok(new GetOrAddDocDialogResponse { DialogAdded = s.AddContact(doc.NewDialogContact), NewDialogContact = doc.NewDialogContact });
                case "GetDialog": return Ok(new GetDialogResponse { Dialog = s.GetDialog(Read<GetDialogRequest>(body).DialogId) });
                case "GetActiveDialogsByProvider": return Ok(s.GetActiveDialogsByProvider(Read<GetActiveDialogsByProviderRequest>(body)));
                case "AddMessage": return Ok(s.AddMessage(Read<AddMessageRequest>(body)));
                case "DeleteMessageByProviderMessageId": return Ok(s.DeleteMessage(Read<DeleteMessageRequest>(body)));
                case "GetMessages": return Ok(s.GetMessages(Read<GetMessagesRequest>(body)));
                case "DisposeDialog": return Ok(s.DisposeDialog(Read<DisposeDialogRequest>(body)));
                case "AddDialogTransactionRelation": return Ok(s.AddRelation(Read<AddDialogTransactionRelationRequest>(body)));
                case "DeleteDialogs": return Ok(s.DeleteDialogs(Read<DeleteDialogsRequest>(body)));
                case "PagedDeleteDialogsForCampaign": return Ok(s.PagedDeleteForCampaign(Read<PagedDeleteDialogsForCampaignRequest>(body)));
                case "PagedDeleteDialogsWithoutCampaign": return Ok(s.PagedDeleteWithoutCampaign(Read<PagedDeleteDialogsWithoutCampaignRequest>(body)));
                case "UpdateDialogContext": return Ok(s.UpdateContext(Read<UpdateDialogContextRequest>(body)));
                default: return null;
            }
        }
    }

    /// <summary>
    /// In-memory dialogs, messages and dialog-transaction relations shared by the dialog service
    /// and API gateway stand-ins. A dialog is keyed by (ProviderId, User) while not disposed; an
    /// unknown dialog id is an error (the stand-in answers 500).
    /// </summary>
    public class DialogStore
    {
        class StoredDialog
        {
            public DialogDTO Dialog;
            public long CampaignId;
            public Dictionary<string, Dictionary<string, object>> Context = new Dictionary<string, Dictionary<string, object>>();
        }

        readonly object _lock = new object();
        readonly List<StoredDialog> _dialogs = new List<StoredDialog>();
        readonly List<MessageDTO> _messages = new List<MessageDTO>();
        readonly List<DialogTransactionRelationDTO> _relations = new List<DialogTransactionRelationDTO>();
        readonly HashSet<string> _contacts = new HashSet<string>();
        int _next_id = 1;

        StoredDialog Find(string dialog_id)
        {
            var d = _dialogs.FirstOrDefault(x => x.Dialog.DialogId == dialog_id);
            if (d == null)
                throw new KeyNotFoundException($"dialog '{dialog_id}' not found");
            return d;
        }

        public GetOrAddDialogResponse GetOrAddDialog(GetOrAddDialogRequest req)
        {
            lock (_lock)
            {
                var add = req.DialogToAdd ?? throw new ArgumentException("DialogToAdd is required");
                var found = _dialogs.FirstOrDefault(x => x.Dialog.DisposedOn == null && x.Dialog.ProviderId == add.ProviderId && x.Dialog.User == add.User);
                var added = found == null;
                if (added)
                {
                    var dto = new DialogDTO { Id = _next_id++, DialogId = Guid.NewGuid().ToString("N"), CreatedOnUTC = add.CreatedOn.ToUniversalTime() };
                    dto.CopyFromDialogToAddBase(add);
                    found = new StoredDialog { Dialog = dto };
                    _dialogs.Add(found);
                }
                if (add.DialogContextUpdate != null)
                    Merge(found, add.DialogContextNamespace ?? "default", add.DialogContextUpdate);
                return new GetOrAddDialogResponse
                {
                    DialogAdded = added,
                    Dialog = found.Dialog,
                    DTRelations = _relations.Where(r => r.DialogId == found.Dialog.DialogId).ToList(),
                };
            }
        }

        static void Merge(StoredDialog d, string ns, IDictionary<string, object> update)
        {
            if (!d.Context.TryGetValue(ns, out var ctx))
                d.Context[ns] = ctx = new Dictionary<string, object>();
            foreach (var kv in update)
                ctx[kv.Key] = kv.Value;
        }

        public bool AddContact(NewDialogContact contact)
        {
            lock (_lock)
                return contact != null && _contacts.Add(contact.DialogId ?? contact.AggregateDialogId ?? "");
        }

        public DialogDTO GetDialog(string dialog_id)
        {
            lock (_lock)
                return Find(dialog_id).Dialog;
        }

        /// <summary>The context stored for a dialog under a namespace (empty if none).</summary>
        public IDictionary<string, object> GetContext(string dialog_id, string ns)
        {
            lock (_lock)
                return Find(dialog_id).Context.TryGetValue(ns ?? "default", out var c) ? c : new Dictionary<string, object>();
        }

        public GetActiveDialogsByProviderResponse GetActiveDialogsByProvider(GetActiveDialogsByProviderRequest req)
        {
            lock (_lock)
                return new GetActiveDialogsByProviderResponse
                {
                    Dialogs = _dialogs.Where(d => d.Dialog.DisposedOn == null && d.Dialog.ProviderId == req.ProviderId).Select(d => d.Dialog).ToList()
                };
        }

        public AddMessageResponse AddMessage(AddMessageRequest req)
        {
            lock (_lock)
            {
                var m = req.Message ?? throw new ArgumentException("Message is required");
                Find(m.DialogId);
                var existing = _messages.FirstOrDefault(x => x.DialogId == m.DialogId && x.MessageId == m.MessageId);
                if (existing != null)
                    return new AddMessageResponse { MessageId = existing.Id, MessageExists = true };
                var dto = new MessageDTO(_next_id++, m.MessageId, m.AuthorUserId, m.DialogId, m.CreatedTimeUTC, m.Content, m.ProviderId, m.ProviderMId, m.ProviderSeq);
                _messages.Add(dto);
                return new AddMessageResponse { MessageId = dto.Id, MessageExists = false };
            }
        }

        public DeleteMessageResponse DeleteMessage(DeleteMessageRequest req)
        {
            lock (_lock)
            {
                var m = req.Message ?? throw new ArgumentException("Message is required");
                var found = _messages.FirstOrDefault(x => x.ProviderId == m.ProviderId && x.ProviderMId == m.ProviderMId);
                if (found == null)
                    return new DeleteMessageResponse { MessageId = null };
                _messages.Remove(found);
                return new DeleteMessageResponse { MessageId = found.MessageId };
            }
        }

        public GetMessagesResponse GetMessages(GetMessagesRequest req)
        {
            lock (_lock)
            {
                Find(req.DialogId);
                return new GetMessagesResponse { Messages = _messages.Where(x => x.DialogId == req.DialogId).ToList() };
            }
        }

        public bool DisposeDialog(DisposeDialogRequest req)
        {
            lock (_lock)
            {
                var d = _dialogs.FirstOrDefault(x => x.Dialog.DialogId == req.DialogId);
                if (d == null || d.Dialog.DisposedOn != null)
                    return false;
                d.Dialog.DisposedOn = req.DisposedOn;
                d.Dialog.DisposedOnUTC = req.DisposedOn.ToUniversalTime();
                return true;
            }
        }

        public AddDialogTransactionRelationResponse AddRelation(AddDialogTransactionRelationRequest req)
        {
            lock (_lock)
            {
                var r = req.Relation ?? throw new ArgumentException("Relation is required");
                var d = Find(r.DialogId);
                var existing = _relations.FirstOrDefault(x => x.DialogId == r.DialogId && x.TransactionId == r.TransactionId);
                if (existing != null)
                    return new AddDialogTransactionRelationResponse { Relation = existing, RelationAdded = false };
                var dto = new DialogTransactionRelationDTO
                {
                    Id = _next_id++, DialogId = r.DialogId, TransactionId = r.TransactionId, CreatedOn = r.CreatedOn,
                    CreatedOnUTC = r.CreatedOn.ToUniversalTime(), CampaignId = d.CampaignId, TransactionState = "open",
                };
                _relations.Add(dto);
                return new AddDialogTransactionRelationResponse { Relation = dto, RelationAdded = true };
            }
        }

        /// <summary>Sets the campaign of a dialog (what the real service learns from transactions).</summary>
        public void SetCampaign(string dialog_id, long campaign_id)
        {
            lock (_lock)
                Find(dialog_id).CampaignId = campaign_id;
        }

        (long relations, long dialogs, long messages) Delete(IEnumerable<StoredDialog> victims)
        {
            long rel = 0, dlg = 0, msg = 0;
            foreach (var d in victims.ToList())
            {
                rel += _relations.RemoveAll(r => r.DialogId == d.Dialog.DialogId);
                msg += _messages.RemoveAll(m => m.DialogId == d.Dialog.DialogId);
                _dialogs.Remove(d);
                dlg++;
            }
            return (rel, dlg, msg);
        }

        public DeleteDialogsResponse DeleteDialogs(DeleteDialogsRequest req)
        {
            lock (_lock)
            {
                var (rel, dlg, msg) = Delete(_dialogs.Where(d => d.CampaignId == req.CampaignId && d.Dialog.CreatedOn <= req.MaxDate));
                return new DeleteDialogsResponse { DeletedTransactionRelations = rel, DeletedDialogs = dlg, DeletedMessages = msg };
            }
        }

        /// <summary>Pages of this many dialogs, in dialog id order after LastDialogId.</summary>
        public int PageSize = 100;

        List<StoredDialog> Page(string last_dialog_id, Func<StoredDialog, bool> filter, out bool completed)
        {
            var candidates = _dialogs.Where(filter)
                                     .Where(d => string.IsNullOrEmpty(last_dialog_id) || string.CompareOrdinal(d.Dialog.DialogId, last_dialog_id) > 0)
                                     .OrderBy(d => d.Dialog.DialogId, StringComparer.Ordinal).ToList();
            completed = candidates.Count <= PageSize;
            return candidates.Take(PageSize).ToList();
        }

        public PagedDeleteDialogsForCampaignResponse PagedDeleteForCampaign(PagedDeleteDialogsForCampaignRequest req)
        {
            lock (_lock)
            {
                var page = Page(req.LastDialogId, d => d.CampaignId == req.CampaignId && d.Dialog.CreatedOn <= req.MaxDate, out var completed);
                var (rel, dlg, msg) = Delete(page);
                return new PagedDeleteDialogsForCampaignResponse
                {
                    DeletedTransactionRelationsCount = rel, DeletedDialogsCount = dlg, DeletedMessagesCount = msg,
                    LastDialogId = page.Count > 0 ? page.Last().Dialog.DialogId : req.LastDialogId, IsCompleted = completed,
                };
            }
        }

        public PagedDeleteDialogsWithoutCampaignResponse PagedDeleteWithoutCampaign(PagedDeleteDialogsWithoutCampaignRequest req)
        {
            lock (_lock)
            {
                var page = Page(req.LastDialogId, d => d.CampaignId == 0 && d.Dialog.CreatedOn <= req.MaxDate, out var completed);
                var (rel, dlg, msg) = Delete(page);
                return new PagedDeleteDialogsWithoutCampaignResponse
                {
                    DeletedTransactionRelationsCount = rel, DeletedDialogsCount = dlg, DeletedMessagesCount = msg,
                    LastDialogId = page.Count > 0 ? page.Last().Dialog.DialogId : req.LastDialogId, IsCompleted = completed,
                };
            }
        }

        public UpdateDialogContextResponse UpdateContext(UpdateDialogContextRequest req)
        {
            lock (_lock)
            {
                var d = Find(req.DialogId);
                Merge(d, req.Name_space ?? "default", req.DialogContextUpdate ?? new Dictionary<string, object>());
                return new UpdateDialogContextResponse { Dialog = d.Dialog };
            }
        }
    }
}
