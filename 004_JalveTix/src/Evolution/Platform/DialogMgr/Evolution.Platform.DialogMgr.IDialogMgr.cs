/*
 * Asynchronous dialog management contract that gets or creates dialogs of several kinds, reads and
 * disposes them, updates their context, manages their messages, links them to transactions and
 * deletes them in bulk. Each call takes a request object and returns a task of a matching
 * response. DisposeDialog is the exception with a bool result, and ThisIsATest has no result.
 */
namespace Evolution.Platform.DialogMgr
{
    using JalveTix.Types.Activities.Dialog.Command;
    using System.Threading.Tasks;
    using System;

    public interface IDialogMgr
    {
        Task<GetOrAddDialogResponse> GetOrAddDialog(GetOrAddDialogRequest request);

        Task<GetOrAddCallDialogResponse> GetOrAddCallDialog(GetOrAddCallDialogRequest request);

        Task<GetOrAddDocDialogResponse> GetOrAddDocDialog(GetOrAddDocDialogRequest request);

        Task<GetDialogResponse> GetDialog(GetDialogRequest request);
        Task<GetActiveDialogsByProviderResponse> GetActiveDialogsByProvider(GetActiveDialogsByProviderRequest request);

        Task<bool> DisposeDialog(DisposeDialogRequest request);

        Task<UpdateDialogContextResponse> UpdateDialogContext(UpdateDialogContextRequest request);

        Task<AddMessageResponse> AddMessage(AddMessageRequest request);

        Task<DeleteMessageResponse> DeleteMessageByProviderMessageId(DeleteMessageRequest request);

        Task<GetMessagesResponse> GetMessages(GetMessagesRequest request);

        Task<AddDialogTransactionRelationResponse> AddDialogTransactionRelation(AddDialogTransactionRelationRequest request);

        Task ThisIsATest();

        /// <summary>
        /// Marked obsolete without the error flag, so existing callers keep working; new code
        /// should call PagedDeleteDialogsForCampaign instead.
        /// </summary>
        [Obsolete("This Method is Deprecated. Use PagedDeleteDialogsForCampaign.", false)]
        Task<DeleteDialogsResponse> DeleteDialogsForCampaign(DeleteDialogsRequest request);

        /// <summary>
        /// Paged deletes are split by whether or not the dialogs belong to a campaign.
        /// </summary>
        Task<PagedDeleteDialogsForCampaignResponse> PagedDeleteDialogsForCampaign(PagedDeleteDialogsForCampaignRequest request);

        Task<PagedDeleteDialogsWithoutCampaignResponse> PagedDeleteDialogsWithoutCampaign(PagedDeleteDialogsWithoutCampaignRequest request);
    }
}
