/*
 * Obtains authentication tokens from an API gateway by sending serialized user credentials and
 * reading the Token field of the JSON reply. Each public method builds a fresh RestClient through
 * restClientFactory, which sets JSON content negotiation and an origin header, so no client state
 * is kept between calls.
 */
using ZALTEVAN.Comun.Net;
using ZALTEVAN.Core.Logging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using Evolution.Platform.Authentication;

namespace Evolution.Platform.Services
{
    public class AuthClient : IDisposable, IAuthClient
    {
        private CompositeDisposable _disposables;
        private string _urlApiGateway = "";
        /// <summary>
        /// Sent as the X-ZALTEVAN-Origin header on every request; when the constructor's default is
        /// used it is the empty string.
        /// </summary>
        private string _origin;

        public AuthClient(ILogger logger, string urlApiGateway, string origin = "")
        {
            if (logger == null)
                logger = new DummyLoggerAdapter();

            _disposables = new CompositeDisposable();

            _origin = origin;

            _urlApiGateway = urlApiGateway;
        }

        public string ResetToken(UserNameAndPassword user)
        {
            var restClient = restClientFactory();

            var content = JsonConvert.SerializeObject(user);

            restClient.ContentType("application/json");

            restClient.Accept("application/json");

            var response = restClient.MakeRequest("/api/Auth/Signin", null, content);

            // If the reply deserializes to null, for example when the body is empty, reading Token
            // below throws NullReferenceException.
            var tokenResult = JsonConvert.DeserializeObject<TokenResult>(response);

            return tokenResult.Token;
        }

        public string GetCurrentToken(UserNameAndPassword user)
        {
            var restClient = restClientFactory();

            var content = JsonConvert.SerializeObject(user);

            var response = restClient.MakeRequest("/api/Auth/GetCurrentToken", null, content);

            var tokenResult = JsonConvert.DeserializeObject<TokenResult>(response);

            return tokenResult.Token;
        }

        /// <summary>
        /// Both token calls go through here, so the base URL, JSON headers and origin header are
        /// identical for each request.
        /// </summary>
        private RestClient restClientFactory()
        {
            var restClient = new RestClient(_urlApiGateway);

            restClient.ContentType("application/json");

            restClient.Accept("application/json");

            restClient.Headers.Add(new KeyValuePair<string, string>("X-ZALTEVAN-Origin", _origin));

            return restClient;
        }

        public void Dispose()
        {
            _disposables.Dispose();
        }
    }
}
