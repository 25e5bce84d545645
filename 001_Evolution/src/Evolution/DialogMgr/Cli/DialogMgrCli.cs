/*
 * Acts as a remote client for a dialog management service. Each IDialogMgr operation is forwarded
 * unchanged as a request to its own HTTP endpoint, and the response task goes back to the caller.
 * The constructor builds one typed client per endpoint, all sharing the given logger and a
 * registry-based server lookup, each with its own timeout. Every client is added to one
 * CompositeDisposable, so Dispose releases them all together. No other state is shared, and once
 * construction finishes the operations can be called in any order.
 */
using System;
using ZALTEVAN.Core;
using System.Threading.Tasks;
using ZALTEVAN.Core.Logging;
using JalveTix.Types.Activities.Dialog.Command;
using Evolution.Platform.DialogMgr;
using Evolution.Platform.Recipes;
using Evolution.Reflection;
using System.Reactive.Disposables;

namespace Evolution.DialogMgr.Cli
{
    /// <summary>
    /// Implements IDialogMgr by delegation only. It holds no dialog data of its own, so every
    /// result comes from a remote endpoint, and no request is checked or altered on this side.
    /// </summary>
    public class DialogMgrCli : IDialogMgr, IDisposable
    {
        /// <summary>
        /// Keeps one client per endpoint. The generic arguments of each field must match the
        /// builder call that creates it in the constructor. The route string is not checked against
        /// them, so a route and its request and response types must be kept in step by hand.
        /// </summary>
        ZALTEVAN.Core.IService<GetOrAddDialogRequest, GetOrAddDialogResponse> _getOrAddDialogService;
        ZALTEVAN.Core.IService<GetOrAddCallDialogRequest, GetOrAddCallDialogResponse> _getOrAddCallDialogService;
        ZALTEVAN.Core.IService<GetOrAddDocDialogRequest, GetOrAddDocDialogResponse> _getOrAddDocDialogService;
        ZALTEVAN.Core.IService<GetDialogRequest, GetDialogResponse> _getDialogService;
        ZALTEVAN.Core.IService<GetActiveDialogsByProviderRequest, GetActiveDialogsByProviderResponse> _getDialogByProviderService;
        ZALTEVAN.Core.IService<AddMessageRequest, AddMessageResponse> _addMessageService;
        ZALTEVAN.Core.IService<DeleteMessageRequest, DeleteMessageResponse> _deleteMessageService;
        ZALTEVAN.Core.IService<GetMessagesRequest, GetMessagesResponse> _getMessagesService;
        /// <summary>
        /// Unlike the other endpoints, this one answers with a plain bool rather than a response
        /// object.
        /// </summary>
        ZALTEVAN.Core.IService<DisposeDialogRequest, bool> _disposeDialogService;
        ZALTEVAN.Core.IService<AddDialogTransactionRelationRequest, AddDialogTransactionRelationResponse> _addDialogTransactionRelationService;
        ZALTEVAN.Core.IService<DeleteDialogsRequest, DeleteDialogsResponse> _deleteDialogs;
        ZALTEVAN.Core.IService<PagedDeleteDialogsForCampaignRequest, PagedDeleteDialogsForCampaignResponse> _pagedDeleteDialogsForCampaign;
        ZALTEVAN.Core.IService<PagedDeleteDialogsWithoutCampaignRequest, PagedDeleteDialogsWithoutCampaignResponse> _pagedDeleteDialogsWithoutCampaign;
        ZALTEVAN.Core.IService<UpdateDialogContextRequest, UpdateDialogContextResponse> _updateDialogContextService;

        /// <summary>
        /// Holds every client built in the constructor so that Dispose can release them in one
        /// call. A client built but not added here would not be released by Dispose.
        /// </summary>
        CompositeDisposable _disposables = new CompositeDisposable();


        /// <summary>
        /// Each block below follows the same steps: configure with the logger, find servers through
        /// the simple registry provider under the route name, set the per-call timeout, build the
        /// client, then add it to _disposables. A new endpoint needs both the builder chain and the
        /// Add call.
        /// </summary>
        public DialogMgrCli(ZALTEVAN.Core.Logging.ILogger logger)
        {
            _getOrAddDialogService = HttpClientBuilder<GetOrAddDialogRequest, GetOrAddDialogResponse>
                            .ConfigureWith()
                            .UseLogger(logger)
                            .UseSimpleRegistryProvider()
                            .UseServerSetForServiceName("v1/Dialogs/GetOrAddDialog", TimeSpan.FromSeconds(10))
                            .Build("");

            _disposables.Add(_getOrAddDialogService);

            _getOrAddCallDialogService = HttpClientBuilder<GetOrAddCallDialogRequest, GetOrAddCallDialogResponse>
                            .ConfigureWith()
                            .UseLogger(logger)
                            .UseSimpleRegistryProvider()
                            .UseServerSetForServiceName("v1/Dialogs/GetOrAddCallDialog", TimeSpan.FromSeconds(10))
                            .Build("");

            _disposables.Add(_getOrAddCallDialogService);

            _getOrAddDocDialogService = HttpClientBuilder<GetOrAddDocDialogRequest, GetOrAddDocDialogResponse>
                            .ConfigureWith()
                            .UseLogger(logger)
                            .UseSimpleRegistryProvider()
                            .UseServerSetForServiceName("v1/Dialogs/GetOrAddDocDialog", TimeSpan.FromSeconds(10))
                            .Build("");

            _disposables.Add(_getOrAddDocDialogService);

            _getDialogService = HttpClientBuilder<GetDialogRequest, GetDialogResponse>
                            .ConfigureWith()
                            .UseLogger(logger)
                            .UseSimpleRegistryProvider()
                            .UseServerSetForServiceName("v1/Dialogs/GetDialog", TimeSpan.FromSeconds(10))
                            .Build("");

            _disposables.Add(_getDialogService);

            _getDialogByProviderService = HttpClientBuilder<GetActiveDialogsByProviderRequest, GetActiveDialogsByProviderResponse>
                            .ConfigureWith()
                            .UseLogger(logger)
                            .UseSimpleRegistryProvider()
                            .UseServerSetForServiceName("v1/Dialogs/GetActiveDialogsByProvider", TimeSpan.FromSeconds(10))
                            .Build("");

            _disposables.Add(_getDialogByProviderService);

            _addMessageService = HttpClientBuilder<AddMessageRequest, AddMessageResponse>
                            .ConfigureWith()
                            .UseLogger(logger)
                            .UseSimpleRegistryProvider()
                            .UseServerSetForServiceName("v1/Dialogs/AddMessage", TimeSpan.FromSeconds(10))
                            .Build("");

            _disposables.Add(_addMessageService);

            // The route name differs from the field name: this client calls the endpoint that
            // deletes a message by its provider message id.
            _deleteMessageService = HttpClientBuilder<DeleteMessageRequest, DeleteMessageResponse>
                            .ConfigureWith()
                            .UseLogger(logger)
                            .UseSimpleRegistryProvider()
                            .UseServerSetForServiceName("v1/Dialogs/DeleteMessageByProviderMessageId", TimeSpan.FromSeconds(10))
                            .Build("");

            _disposables.Add(_deleteMessageService);


            _getMessagesService = HttpClientBuilder<GetMessagesRequest, GetMessagesResponse>
                            .ConfigureWith()
                            .UseLogger(logger)
                            .UseSimpleRegistryProvider()
                            .UseServerSetForServiceName("v1/Dialogs/GetMessages", TimeSpan.FromSeconds(10))
                            .Build("");

            _disposables.Add(_getMessagesService);

            _disposeDialogService = HttpClientBuilder<DisposeDialogRequest, bool>
                            .ConfigureWith()
                            .UseLogger(logger)
                            .UseSimpleRegistryProvider()
                            .UseServerSetForServiceName("v1/Dialogs/DisposeDialog", TimeSpan.FromSeconds(10))
                            .Build("");

            _disposables.Add(_disposeDialogService);

            _addDialogTransactionRelationService = HttpClientBuilder<AddDialogTransactionRelationRequest, AddDialogTransactionRelationResponse>
                            .ConfigureWith()
                            .UseLogger(logger)
                            .UseSimpleRegistryProvider()
                            .UseServerSetForServiceName("v1/Dialogs/AddDialogTransactionRelation", TimeSpan.FromSeconds(10))
                            .Build("");

            _disposables.Add(_addDialogTransactionRelationService);

            // This bulk delete gets 120 seconds, twelve times the 10 seconds used by the lookup
            // and message endpoints. The two paged delete endpoints and UpdateDialogContext below
            // get 30 seconds.
            _deleteDialogs = HttpClientBuilder<DeleteDialogsRequest, DeleteDialogsResponse>
                            .ConfigureWith()
                            .UseLogger(logger)
                            .UseSimpleRegistryProvider()
                            .UseServerSetForServiceName("v1/Dialogs/DeleteDialogs", TimeSpan.FromSeconds(120))
                            .Build("");

            _disposables.Add(_deleteDialogs);

            _pagedDeleteDialogsForCampaign = HttpClientBuilder<PagedDeleteDialogsForCampaignRequest, PagedDeleteDialogsForCampaignResponse>
                            .ConfigureWith()
                            .UseLogger(logger)
                            .UseSimpleRegistryProvider()
                            .UseServerSetForServiceName("v1/Dialogs/PagedDeleteDialogsForCampaign", TimeSpan.FromSeconds(30))
                            .Build("");

            _disposables.Add(_pagedDeleteDialogsForCampaign);

            _pagedDeleteDialogsWithoutCampaign = HttpClientBuilder<PagedDeleteDialogsWithoutCampaignRequest, PagedDeleteDialogsWithoutCampaignResponse>
                            .ConfigureWith()
                            .UseLogger(logger)
                            .UseSimpleRegistryProvider()
                            .UseServerSetForServiceName("v1/Dialogs/PagedDeleteDialogsWithoutCampaign", TimeSpan.FromSeconds(30))
                            .Build("");

            _disposables.Add(_pagedDeleteDialogsWithoutCampaign);

            _updateDialogContextService = HttpClientBuilder<UpdateDialogContextRequest, UpdateDialogContextResponse>
                            .ConfigureWith()
                            .UseLogger(logger)
                            .UseSimpleRegistryProvider()
                            .UseServerSetForServiceName("v1/Dialogs/UpdateDialogContext", TimeSpan.FromSeconds(30))
                            .Build("");

            _disposables.Add(_updateDialogContextService);

        }


        /// <summary>
        /// Each operation below is a single pass-through. The request goes to the matching client's
        /// Apply, and its task is returned without being awaited. Nothing here catches a failure,
        /// so any error or timeout is reported by Apply itself or through the returned task.
        /// </summary>
        public Task<AddMessageResponse> AddMessage(AddMessageRequest request)
        { 
            return _addMessageService.Apply(request);
        }

        public Task<DeleteMessageResponse> DeleteMessageByProviderMessageId(DeleteMessageRequest request)
        {
            return _deleteMessageService.Apply(request);
        }

        public Task<GetMessagesResponse> GetMessages(GetMessagesRequest request)
        {
            return _getMessagesService.Apply(request);
        }

        public Task<GetDialogResponse> GetDialog(GetDialogRequest request)
        {
            return _getDialogService.Apply(request);
        }

        public Task<GetActiveDialogsByProviderResponse> GetActiveDialogsByProvider(GetActiveDialogsByProviderRequest request)
        {
            return _getDialogByProviderService.Apply(request);
        }

        public Task<GetOrAddDialogResponse> GetOrAddDialog(GetOrAddDialogRequest request)
        {
            return _getOrAddDialogService.Apply(request);
        }

        /// <summary>
        /// Releases every endpoint client through the composite. Unlike DisposeDialog, it sends no
        /// request to the server.
        /// </summary>
        public void Dispose()
        {
            _disposables.Dispose();
        }

        /// <summary>
        /// Sends the dialog disposal request to the remote endpoint. The resulting bool is passed
        /// through unchanged and has nothing to do with the local Dispose.
        /// </summary>
        public Task<bool> DisposeDialog(DisposeDialogRequest request)
        {
            return _disposeDialogService.Apply(request);
        }

        public Task<AddDialogTransactionRelationResponse> AddDialogTransactionRelation(AddDialogTransactionRelationRequest request)
        {
            return _addDialogTransactionRelationService.Apply(request);
        }

        public Task<GetOrAddCallDialogResponse> GetOrAddCallDialog(GetOrAddCallDialogRequest request)
        {
            return _getOrAddCallDialogService.Apply(request);
        }

        public Task<GetOrAddDocDialogResponse> GetOrAddDocDialog(GetOrAddDocDialogRequest request)
        {
            return _getOrAddDocDialogService.Apply(request);
        }

        /// <summary>
        /// Starts and returns a task whose body is empty. It uses none of the endpoint clients and
        /// completes as soon as the scheduler runs it.
        /// </summary>
        public Task ThisIsATest()
        {
            return Task.Factory.StartNew(() => {});
        }

        /// <summary>
        /// Still callable, but marked obsolete, so callers get a compiler warning pointing them to
        /// the paged endpoint. It still goes through the 120-second client.
        /// </summary>
        [Obsolete("This Method is Deprecated. Use PagedDeleteDialogsForCampaign.")]
        public Task<DeleteDialogsResponse> DeleteDialogsForCampaign(DeleteDialogsRequest request)
        {
            return _deleteDialogs.Apply(request);
        }

        /// <summary>
        /// Calls the paged campaign delete endpoint with its 30-second timeout. Any paging is
        /// carried by the request and response types; this method does not loop over pages itself.
        /// </summary>
        public Task<PagedDeleteDialogsForCampaignResponse> PagedDeleteDialogsForCampaign(PagedDeleteDialogsForCampaignRequest request)
        {
            return _pagedDeleteDialogsForCampaign.Apply(request);
        }

        public Task<PagedDeleteDialogsWithoutCampaignResponse> PagedDeleteDialogsWithoutCampaign(PagedDeleteDialogsWithoutCampaignRequest request)
        {
            return _pagedDeleteDialogsWithoutCampaign.Apply(request);
        }

        /// <summary>
        /// Unlike the lookup endpoints, this update uses a 30-second client.
        /// </summary>
        public Task<UpdateDialogContextResponse> UpdateDialogContext(UpdateDialogContextRequest request)
        {
            return _updateDialogContextService.Apply(request);
        }
    }

}
