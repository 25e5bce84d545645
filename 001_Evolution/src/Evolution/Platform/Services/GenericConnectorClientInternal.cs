/*
 * Implements the same generic-connector operations as the REST gateway client, but sends each one
 * through a registry-resolved HTTP service built at construction. The constructor builds five
 * IService instances, one per service name under v1/Generic, each with the given logger, the
 * simple registry provider and a ten-second TimeSpan, and adds every one to a CompositeDisposable.
 * The public methods forward the request to the matching service's Apply, so results and failures
 * come from those services, and disposing the client disposes all five.
 */
using Evolution.Platform.Recipes;
using Evolution.Platform.TextMessages.GenericConector;
using Evolution.Types.MediaGateways.GenericConnector;
using ZALTEVAN.Comun.Net;
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using Newtonsoft.Json;
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using JalveTix.Types.Activities.Dialog.Command;

namespace Evolution.Platform.Services
{
    public class GenericConnectorClientInternal : IDisposable, IGenericConnectorClient
    {
        /// <summary>
        /// There is one typed service per operation, and the request and response DTO types fix
        /// what each one sends and returns; these fields are written only in the constructor.
        /// </summary>
        private IService<ReceiveRequestDTO, ReceiveResponseDTO> _receiveService;
        private IService<ConnectorInfoRequestDTO, ConnectorInfoResponseDTO> _connectorInfoService;
        private IService<SurveyRequestDTO, SurveyResponseDTO> _receiveSurveyService;
        private IService<GetMessagesRequest, GetMessagesResponse> _messagesService;
        private IService<GetDialogRequest, GetDialogResponse> _dialogService;


        /// <summary>
        /// Holds the five services so that a single Dispose call releases them together.
        /// </summary>
        private CompositeDisposable _disposables;
        private ILogger _logger;

        public GenericConnectorClientInternal(ILogger logger)
        {
            // A null logger is replaced before use, so both _logger and every service builder
            // receive a non-null logger.
            if (logger == null)
                logger = new DummyLoggerAdapter();

            _logger = logger;

            _disposables = new CompositeDisposable();

            // Each builder is configured in the same order: logger, registry provider, service
            // name with a ten-second TimeSpan, then Build with an empty string. The service name
            // is the only value that differs among the five.
            _receiveService = HttpClientBuilder<ReceiveRequestDTO, ReceiveResponseDTO>
                .ConfigureWith()
                .UseLogger(logger)
                .UseSimpleRegistryProvider()
                .UseServerSetForServiceName("v1/Generic/receive", TimeSpan.FromSeconds(10))
                .Build("");

            _disposables.Add(_receiveService);

            _connectorInfoService = HttpClientBuilder<ConnectorInfoRequestDTO, ConnectorInfoResponseDTO>
                .ConfigureWith()
                .UseLogger(logger)
                .UseSimpleRegistryProvider()
                .UseServerSetForServiceName("v1/Generic/connectorInfo", TimeSpan.FromSeconds(10))
                .Build("");

            _disposables.Add(_connectorInfoService);

            _receiveSurveyService = HttpClientBuilder<SurveyRequestDTO, SurveyResponseDTO>
                .ConfigureWith()
                .UseLogger(logger)
                .UseSimpleRegistryProvider()
                .UseServerSetForServiceName("v1/Generic/receiveSurvey", TimeSpan.FromSeconds(10))
                .Build("");

            _disposables.Add(_receiveSurveyService);

            
            _messagesService = HttpClientBuilder<GetMessagesRequest, GetMessagesResponse>
                .ConfigureWith()
                .UseLogger(logger)
                .UseSimpleRegistryProvider()
                .UseServerSetForServiceName("v1/Generic/messages", TimeSpan.FromSeconds(10))
                .Build("");

            _disposables.Add(_messagesService);

            _dialogService = HttpClientBuilder<GetDialogRequest, GetDialogResponse>
                .ConfigureWith()
                .UseLogger(logger)
                .UseSimpleRegistryProvider()
                .UseServerSetForServiceName("v1/Generic/dialog", TimeSpan.FromSeconds(10))
                .Build("");

            _disposables.Add(_dialogService);

        }

        /// <summary>
        /// Returns the service's Task directly, with no logging or null check, unlike the three
        /// methods below.
        /// </summary>
        public Task<ReceiveResponseDTO> Receive(ReceiveRequestDTO request)
        {
            return _receiveService.Apply(request);
        }

        public Task<ConnectorInfoResponseDTO> ConnectorInfo(ConnectorInfoRequestDTO request)
        {
            _logger.Debug($"{nameof(ConnectorInfo) } calling connectorInfoService for request {request}");

            return _connectorInfoService.Apply(request);
        }

        public void Dispose()
        {
            _disposables.Dispose();
        }

        public Task<SurveyResponseDTO> ReceiveSurvey(SurveyRequestDTO survey)
        {
            _logger.Debug("GenericControllerClient ReceiveSurvey calling ReceiveSurvey");

            // The field is set in the constructor, so this branch runs only if Build returned
            // null; it then returns a null Task, which a caller that awaits it would hit as a
            // NullReferenceException.
            if (_receiveSurveyService == null)
            {
                _logger.Error("ReceiveSurvey calling _receiveSurveyService in a null reference (Service)");
                return null;
            }

            return _receiveSurveyService.Apply(survey);
        }

        public Task<GetMessagesResponse> Messages(GetMessagesRequest messagesRequest)
        {
            _logger.Debug("GenericControllerClient Messages calling Messages");

            if (_messagesService == null)
            {
                _logger.Error("Messages calling messagesRequest in a null reference (Service)");
                return null;
            }

            return _messagesService.Apply(messagesRequest);
        }

        public Task<GetDialogResponse> Dialog(GetDialogRequest dialogRequest)
        {
            _logger.Debug("GenericControllerClient Dialog calling GetDialogRequest");

            if (_dialogService == null)
            {
                _logger.Error("Dialog calling dialogRequest in a null reference (Service)");
                return null;
            }

            return _dialogService.Apply(dialogRequest);
        }

    }
}
