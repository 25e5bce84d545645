/*
 * Calls the gateway's /api/Messaging routes for the generic connector: each public method
 * serializes its request DTO to JSON, posts it with a bearer token and deserializes the reply into
 * the matching response DTO. The token either comes straight from the three-argument constructor
 * or, when a gateway user name was given, from GetToken, which signs in again before every call
 * and overwrites _token. All five operations share this shape and return an already completed
 * Task, so the HTTP round trip happens on the caller's thread. A missing token or an empty reply
 * yields a default-constructed response DTO instead of an exception.
 */
using Evolution.Platform.TextMessages.GenericConector;
using Evolution.Types.MediaGateways.GenericConnector;
using ZALTEVAN.Comun.Net;
using ZALTEVAN.Core.Logging;
using Newtonsoft.Json;
using System;
using JalveTix.Types.Activities.Dialog.Command;
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Threading.Tasks;

namespace Evolution.Platform.Services
{
    public class GenericConnectorClient : IDisposable, IGenericConnectorClient
    {

        private CompositeDisposable _disposables;
        private ILogger _logger;

        /// <summary>
        /// These fields default to empty strings so the Length checks in each operation work for
        /// either constructor; the token constructor leaves the user name empty, which turns off
        /// per-call sign-in.
        /// </summary>
        private string _urlApiGateway = "";
        private string _userApiGateway = "";
        private string _passApiGateway = "";
        private string _token = "";

        /// <summary>
        /// Credential mode: _token starts empty and is filled by GetToken at the start of each
        /// operation, because _userApiGateway is non-empty here. userApiGateway must not be null,
        /// since every operation reads its Length.
        /// </summary>
        public GenericConnectorClient(ILogger logger, string urlApiGateway, string userApiGateway, string passApiGateway)
        {
            if (logger == null)
                logger = new DummyLoggerAdapter();

            _logger = logger;
            _urlApiGateway = urlApiGateway;
            _userApiGateway = userApiGateway;
            _passApiGateway = passApiGateway;
        }

        /// <summary>
        /// Token mode: the supplied token is used unchanged for every request and is never
        /// refreshed, since _userApiGateway stays empty. An empty token makes every operation skip
        /// its request and return a default DTO, and a null token makes the Length check throw.
        /// </summary>
        public GenericConnectorClient(ILogger logger, string urlApiGateway, string token)
        {
            if (logger == null)
                logger = new DummyLoggerAdapter();

            _logger = logger;
            _urlApiGateway = urlApiGateway;
            _token = token;
        }

        /// <summary>
        /// Signs in at /api/Auth/Signin with the stored user name and password and an empty
        /// ClientId, then stores the reply's Token in _token. The reply is read as a dynamic
        /// object, so a reply without a Token property leaves _token null; the result is always
        /// true and callers ignore it.
        /// </summary>
        private bool GetToken()
        {
            bool ret = false;
            RestClient restClient = new RestClient(_urlApiGateway);
            string content = JsonConvert.SerializeObject(new { UserName = _userApiGateway, Password = _passApiGateway, ClientId = "" });

            restClient.ContentType("application/json");

            restClient.Accept("application/json");

            string response = restClient.MakeRequest("/api/Auth/Signin", null, content);

            dynamic resp = JsonConvert.DeserializeObject<object>(response);

            _token = resp.Token;

            ret = true;

            return ret;
        }

        /// <summary>
        /// This is the flow all five operations share: optional sign-in, a bearer request, and a
        /// default DTO when there is no token or the body is empty. Example: built with the token
        /// "abc", a call sends Authorization: Bearer abc to /api/Messaging/received and returns the
        /// deserialized ReceiveResponseDTO.
        /// </summary>
        public Task<ReceiveResponseDTO> Receive(ReceiveRequestDTO request)
        {
            ReceiveResponseDTO respDTO = new ReceiveResponseDTO();

            // Only credential mode reaches GetToken, so each call in that mode costs two HTTP
            // requests.
            if ( _userApiGateway.Length > 0)
                GetToken();

            if (_token.Length > 0)
            {
                RestClient restClient = new RestClient(_urlApiGateway);
                // A new header list is built for each request; assigning it to Headers below
                // replaces the client's Headers collection with one that holds just Authorization.
                List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();
                headers.Add(new KeyValuePair<string, string>("Authorization", $"Bearer {_token}"));
                string content = JsonConvert.SerializeObject(request, new JsonSerializerSettings
                {
                    StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
                });

                restClient.ContentType("application/json; charset=iso-8859-1");

                restClient.Accept("application/json");

                restClient.Headers = headers;

                string response = restClient.MakeRequest("/api/Messaging/received", null, content);

                // As in the other methods, an empty body keeps the default DTO and logs an error.
                if (!string.IsNullOrEmpty(response))
                {
                    respDTO = JsonConvert.DeserializeObject<ReceiveResponseDTO>(response);
                }
                else
                {
                    _logger.Error("Received unexpected response");
                }
            }

            // The TaskCompletionSource only wraps a value that is already computed: the Task is
            // completed before it is returned, so awaiting it continues at once.
            TaskCompletionSource<ReceiveResponseDTO> task = new TaskCompletionSource<ReceiveResponseDTO>();

            task.SetResult(respDTO);

            return task.Task;
        }

        public Task<Evolution.Types.MediaGateways.GenericConnector.ConnectorInfoResponseDTO> ConnectorInfo(Evolution.Types.MediaGateways.GenericConnector.ConnectorInfoRequestDTO request)
        {
            // Interpolating request uses its ToString. A null request logs as empty here and is
            // serialized as the JSON literal null below.
            _logger.Debug($"{nameof(ConnectorInfo) } for route {request} making rest request to \"/api/Messaging/connectorInfo\"");

            Evolution.Types.MediaGateways.GenericConnector.ConnectorInfoResponseDTO respDTO = new Evolution.Types.MediaGateways.GenericConnector.ConnectorInfoResponseDTO();

            if (_userApiGateway.Length > 0)
                GetToken();

            if (_token.Length > 0)
            {
                RestClient restClient = new RestClient(_urlApiGateway);
                List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();
                headers.Add(new KeyValuePair<string, string>("Authorization", $"Bearer {_token}"));
                string content = JsonConvert.SerializeObject(request, new JsonSerializerSettings
                {
                    StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
                });

                restClient.ContentType("application/json; charset=iso-8859-1");

                restClient.Accept("application/json");

                restClient.Headers = headers;

                string response = restClient.MakeRequest("/api/Messaging/connectorInfo", null, content);

                if (!string.IsNullOrEmpty(response))
                {
                    respDTO = JsonConvert.DeserializeObject<Evolution.Types.MediaGateways.GenericConnector.ConnectorInfoResponseDTO>(response);
                }
                else
                {
                    _logger.Error("Received unexpected response");
                }
            }

            TaskCompletionSource<Evolution.Types.MediaGateways.GenericConnector.ConnectorInfoResponseDTO> task = new TaskCompletionSource<Evolution.Types.MediaGateways.GenericConnector.ConnectorInfoResponseDTO>();

            task.SetResult(respDTO);

            return task.Task;
        }

        /// <summary>
        /// The null-conditional call makes Dispose a no-op while _disposables is null; no request
        /// resources outlive a call, because each operation creates its own RestClient.
        /// </summary>
        public void Dispose()
        {
            _disposables?.Dispose();
        }

        /// <summary>
        /// Uses the same sign-in, bearer and default-DTO flow as Receive, posting the survey to
        /// /api/Messaging/receiveSurvey.
        /// </summary>
        public Task<SurveyResponseDTO> ReceiveSurvey(SurveyRequestDTO survey)
        {
            _logger.Debug("ReceiveSurvey making rest request to \"/api/Messaging/receiveSurvey\"");
            
            SurveyResponseDTO respDTO = new SurveyResponseDTO();

            if (_userApiGateway.Length > 0)
                GetToken();

            if (_token.Length > 0)
            {
                RestClient restClient = new RestClient(_urlApiGateway);
                List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();
                headers.Add(new KeyValuePair<string, string>("Authorization", $"Bearer {_token}"));
                string content = JsonConvert.SerializeObject(survey, new JsonSerializerSettings
                {
                    StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
                });

                restClient.ContentType("application/json; charset=iso-8859-1");

                restClient.Accept("application/json");

                restClient.Headers = headers;

                string response = restClient.MakeRequest("/api/Messaging/receiveSurvey", null, content);

                if (!string.IsNullOrEmpty(response))
                {
                    respDTO = JsonConvert.DeserializeObject<SurveyResponseDTO>(response);
                }
                else
                {
                    _logger.Error("Received unexpected response");

                }
            }

            TaskCompletionSource<SurveyResponseDTO> task = new TaskCompletionSource<SurveyResponseDTO>();

            task.SetResult(respDTO);

            return task.Task;
        }

        public Task<GetMessagesResponse> Messages(GetMessagesRequest request)
        {
            // The log line reads request.DialogId, so a null request throws NullReferenceException
            // here, before any sign-in or HTTP call.
            _logger.Debug($"Messages for dialogId {request.DialogId} making rest request to \"/api/Messaging/messages\"");

            GetMessagesResponse respDTO = new GetMessagesResponse();

            if (_userApiGateway.Length > 0)
                GetToken();

            if (_token.Length > 0)
            {
                RestClient restClient = new RestClient(_urlApiGateway);
                List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();
                headers.Add(new KeyValuePair<string, string>("Authorization", $"Bearer {_token}"));
                string content = JsonConvert.SerializeObject(request, new JsonSerializerSettings
                {
                    StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
                });

                restClient.ContentType("application/json; charset=iso-8859-1");

                restClient.Accept("application/json");

                restClient.Headers = headers;

                string response = restClient.MakeRequest("/api/Messaging/messages", null, content);

                // An empty reply leaves respDTO as the new GetMessagesResponse created above, so
                // callers get a default instance rather than null.
                if (!string.IsNullOrEmpty(response))
                {
                    respDTO = JsonConvert.DeserializeObject<GetMessagesResponse>(response);
                }
                else
                {
                    _logger.Error("Received unexpected response");
                }
            }

            TaskCompletionSource<GetMessagesResponse> task = new TaskCompletionSource<GetMessagesResponse>();

            task.SetResult(respDTO);

            return task.Task;
        }

        public Task<GetDialogResponse> Dialog(GetDialogRequest dialogRequest)
        {
            // As in Messages, the DialogId read for logging requires a non-null dialogRequest.
            _logger.Debug($"Dialog for dialogId {dialogRequest.DialogId} making rest request to \"/api/Messaging/dialog\"");

            GetDialogResponse respDTO = new GetDialogResponse();

            if (_userApiGateway.Length > 0)
                GetToken();

            if (_token.Length > 0)
            {
                RestClient restClient = new RestClient(_urlApiGateway);
                List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();
                headers.Add(new KeyValuePair<string, string>("Authorization", $"Bearer {_token}"));
                string content = JsonConvert.SerializeObject(dialogRequest, new JsonSerializerSettings
                {
                    StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
                });

                restClient.ContentType("application/json; charset=iso-8859-1");

                restClient.Accept("application/json");

                restClient.Headers = headers;

                string response = restClient.MakeRequest("/api/Messaging/dialog", null, content);

                if (!string.IsNullOrEmpty(response))
                {
                    respDTO = JsonConvert.DeserializeObject<GetDialogResponse>(response);
                }
                else
                {
                    _logger.Error("Received unexpected response");
                }
            }

            TaskCompletionSource<GetDialogResponse> task = new TaskCompletionSource<GetDialogResponse>();

            task.SetResult(respDTO);

            return task.Task;
        }


    }
}
