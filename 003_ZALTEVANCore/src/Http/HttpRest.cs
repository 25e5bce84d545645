/*
 * Wraps HttpClient for JSON REST calls. RestClient sends a default JSON Accept header and turns
 * objects into JSON, or uses ISerializableToJSON when the object implements it. It sends GET,
 * POST, PUT or DELETE and reads JSON replies into the requested type. A 200 status is the only
 * success. ToService binds one relative URL of a RestClient into an IService whose Apply posts to
 * that URL. The two authentication subclasses set an Authorization default once in their
 * constructor, so every later request carries it. HttpRest is a small factory over RestClient and
 * RestRawClient.
 */
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace ZALTEVAN.Core.Http
{
    /// <summary>
    /// Factory entry points: the raw variants are returned only as IService of request and response
    /// messages, so callers never see RestRawClient itself.
    /// </summary>
    public static class HttpRest 
    {
        public static RestClient NewClient(Uri baseAddress, TimeSpan timeout, ILogger logger)
        {
            return new RestClient(baseAddress, timeout, logger);
        }

        public static IService<HttpRequestMessage, HttpResponseMessage> NewRawClient(Uri baseAddress, string accepted_format, TimeSpan timeout)
        {
            return new RestRawClient(baseAddress, accepted_format, timeout);
        }

        /// <summary>
        /// The passed HttpClient gets an extra Accept header, and disposing the returned service
        /// disposes that HttpClient.
        /// </summary>
        public static IService<HttpRequestMessage, HttpResponseMessage> NewRawClient(HttpClient client, string accepted_format)
        {
            return new RestRawClient(client, accepted_format);
        }
    }

    /// <summary>
    /// Snapshot returned by GetDump, holding only the base address and timeout and no headers or
    /// credentials.
    /// </summary>
    public class RestClientDump
    {
        public Uri  BaseAddress { get; set; }
        public TimeSpan Timeout { get; set; }

        public RestClientDump(Uri base_address, TimeSpan timeout)
        {
            BaseAddress = base_address;
            Timeout = timeout;
        }
    }

    public class RestClient : IDisposable, Evolution.Platform.Core.IHaveAddress, Evolution.Platform.Core.IAmDumpable
    {
        /// <summary>
        /// Protected so the authentication subclasses can set DefaultRequestHeaders.Authorization
        /// after the base constructor has built the client.
        /// </summary>
        protected HttpClient _client;
        ILogger      _logger;

        public Uri BaseAddress {
            get { return _client.BaseAddress; }
        }

        public TimeSpan Timeout
        {
            get { return _client.Timeout; }
        }

        public string Address
        {
            // Uri's string form of the base address, which RestClientService extends with its
            // request path.
            get { return $"{BaseAddress.ToString()}"; }
        }

        public object GetDump()
        {
            return new RestClientDump(BaseAddress, Timeout);
        }

        public RestClient(Uri baseAddress, TimeSpan timeout, ILogger logger)
        {
            _logger = logger;
            // Proxy use is off, so requests skip any system proxy; ExpectContinue false makes
            // bodies go out without waiting for a 100-Continue reply.
            _client = new HttpClient(new HttpClientHandler() { UseProxy = false });
		    _client.DefaultRequestHeaders.ExpectContinue = false;

            _client.BaseAddress = baseAddress;
            _client.Timeout = timeout;

            //default Accept header with json format
            _client.DefaultRequestHeaders.Accept.Clear();
			_client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));


        }

        /// <summary>
        /// Takes over an HttpClient the caller built, keeping its base address, timeout and
        /// handler, and Dispose will later dispose it.
        /// </summary>
        public RestClient(HttpClient client, ILogger logger)
        {
            _logger = logger;

            _client = client;
            //default Accept header with json format
            _client.DefaultRequestHeaders.Accept.Clear();
			// Clear before Add leaves exactly one Accept value, replacing any Accept the caller
			// had set on this shared HttpClient.
			_client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
        }

        public override string ToString()
        {
            return $"REST {_client.BaseAddress}";
        }

        /// <summary>
        /// Hook for extra content headers; in this file only PostAsync calls it, on the
        /// StringContent headers before sending, and PUT requests skip it.
        /// </summary>
        protected virtual void SetRequestHeaders(System.Net.Http.Headers.HttpHeaders httpHeaders)
        {
            return;
        }

        /// <summary>
        /// The returned service shares this RestClient and posts each request to the given relative
        /// URL through PostAsync.
        /// </summary>
        public IService<T, R> ToService<T, R>(string request)
        {
            return new RestClientService<T, R>(this, request, _logger);
        }

        public Task<R> GetAsync<R>(string url)
        {
			Task<R> response = _client.GetAsync(url)
				.Then((httpResponse) => {
					// Any status other than 200, including 201 or 204, throws here with the reason
					// phrase, so the returned task faults instead of reading the body.
					if ( httpResponse.StatusCode != System.Net.HttpStatusCode.OK )
					{
                        throw new Exception( httpResponse.ReasonPhrase );
					}
					return httpResponse.Content.ReadAsStringAsync();
				})
				.Then((rep) => {
                    return JsonConvert.DeserializeObject<R>(rep);
				});

			return response;
        }

        public Task<R> PostAsync<T, R>(string url, T content_to_post)
        {
            // The object is turned into JSON before logging, so the debug line shows the exact
            // body that is sent.
            string json = this.SerializeToJson<T>(content_to_post);
			StringContent stringContent = new StringContent(json, Encoding.UTF8, "application/json");

            _logger.Debug($"PostAsync (RestClient) Url: {_client.BaseAddress.ToString() + url},  Serialized json request: {json}");
            SetRequestHeaders(stringContent.Headers);

			return _client.PostAsync(url, stringContent)
							.Then((httpResponse) => {
                                // Read once so that the status line and the content line log the
                                // same activity id.
                                var activity_id = System.Diagnostics.Trace.CorrelationManager.ActivityId;
                                   
								_logger.Debug($"PostAsync (RestClient) HttpResponse: {httpResponse.ToString()} Status: {httpResponse.StatusCode} Activity_id: {activity_id}");
								if (httpResponse.StatusCode == System.Net.HttpStatusCode.OK)
								{
                                      
                                    return httpResponse.Content.ReadAsStringAsync().Then( response_content =>
                                    {
                                        try
                                        {
                                            _logger.Debug($"PostAsync (RestClient) Response content Activity_id: {activity_id} serialized json: {response_content}");
                                            // A body that is not valid JSON for R is logged at
                                            // Info and rethrown as DeserializeException carrying
                                            // the raw body text.
                                            R deserialized_object = JsonConvert.DeserializeObject<R>(response_content);
                                            return deserialized_object;
                                        } catch (Exception e)
                                        {
                                            _logger.Info($"Error decoding json: {response_content}: {e.GetOriginalException().Message}");
                                            throw new DeserializeException("RestClient Deserialize exception", response_content);
                                        }
                                      
                                    });
                                  

								}
								else
								{
									_logger.Trace($"Request failed, StatusCode: {httpResponse.StatusCode}, {httpResponse.ReasonPhrase}, {httpResponse.RequestMessage.RequestUri} ");
									_logger.Debug($"  {httpResponse} ");

									// Non-200 replies are not thrown here; the task from
									// MakeFailedTask becomes the result, after a Trace line and a
									// Debug line.
									return httpResponse.MakeFailedTask<R>();
								}
							});
        }

        public Task<R> PutAsync<T, R>(string url, T content_to_post)
        {
  			string json = this.SerializeToJson<T>(content_to_post);
			StringContent stringContent = new StringContent(json, Encoding.UTF8, "application/json");

            return _client.PutAsync(url, stringContent)
							.Then((httpResponse) => {
								// Unlike GetAsync, failures here raise HttpRequestException; again
								// only status 200 counts as success.
								if (httpResponse.StatusCode != System.Net.HttpStatusCode.OK )
								{
                                    throw new HttpRequestException( httpResponse.ReasonPhrase );
								}
								return httpResponse.Content.ReadAsStringAsync();
							})
							.Then((rep) => {
                                return JsonConvert.DeserializeObject<R>(rep);
							});
        }

        // Specialization for raw string
        public Task<string> PutAsync<T>(string url, T content_to_post)
        {
			// Chosen when only one type argument is given; the body comes back as the raw string,
			// and no JSON reading is done.
			string json = this.SerializeToJson<T>(content_to_post);
			StringContent stringContent = new StringContent(json, Encoding.UTF8, "application/json");

            return _client.PutAsync(url, stringContent)
				            .Then((httpResponse) => {
					            if (httpResponse.StatusCode != System.Net.HttpStatusCode.OK )
					            {
                                    throw new HttpRequestException( httpResponse.ReasonPhrase );
				    	        }
					            return httpResponse.Content.ReadAsStringAsync();
				            });
        }

        public Task<R> DeleteAsync<R>(string url)
        {
            Task<R> response = _client.DeleteAsync(url)
				.Then((httpResponse) => {
					// Same rule as PUT: only 200 succeeds, and a DELETE that answers 204 with no
					// body faults with HttpRequestException.
					if ( httpResponse.StatusCode != System.Net.HttpStatusCode.OK )
					{
                        throw new HttpRequestException( httpResponse.ReasonPhrase );
					}
					return httpResponse.Content.ReadAsStringAsync();
				})
				.Then((rep) => {
                    return JsonConvert.DeserializeObject<R>(rep);
				});

			return response;
        }


        public void Dispose()
        {
            // Disposes the HttpClient, even one passed in by a caller or shared through services
            // from ToService.
            _client.Dispose();    
        }

        protected string SerializeToJson<T>(T content_to_post)
        {
            // Checks the runtime type rather than T, so a value typed as object or an interface
            // still uses its own Serialize; content_to_post must not be null, because GetType is
            // called on it.
            if (typeof(ISerializableToJSON).IsAssignableFrom(content_to_post.GetType()))
            {
                return ((ISerializableToJSON)content_to_post).Serialize();
            }
            else
            {
                return JsonConvert.SerializeObject(content_to_post);
            }
        }

    }


    /// <summary>
    /// Adapts a RestClient and a relative path into IService, where each Apply is one POST whose
    /// reply is read as R.
    /// </summary>
    class RestClientService<T, R> : IService<T, R>, Evolution.Platform.Core.IHaveAddress, Evolution.Platform.Core.IAmDumpable
    {
        private RestClient _client;
        private string _request;
        private ILogger _logger;

        public string Address
        {
            get { return $"{_client.Address}/{_request}"; }
        }

        public object GetDump()
        {
            // Returns the client's dump only, so the request path does not appear in it.
            return _client.GetDump();
        }

        public RestClientService(Uri baseAddress, string request, TimeSpan timeout, ILogger logger)
        {
            _logger = logger;
            _request = request;

            // This constructor builds its own RestClient, so the service owns it outright.
            _client = new RestClient(baseAddress, timeout, logger);

        }

        public RestClientService(RestClient client, string request, ILogger logger)
        {
            _request = request;
            _client = client;
            _logger = logger;
        }

        public Task<R> Apply(T req)
        {

            return _client.PostAsync<T, R>(_request, req);
        }

        public void Dispose()
        {
            // Disposes the RestClient even when it came from ToService and other services share
            // it.
            _client.Dispose();
        }
    }

    /// <summary>
    /// Adds HTTP Basic authentication as a default header, so GET, POST, PUT and DELETE all send
    /// it.
    /// </summary>
    public class RestClientWithBasicAuthentication : RestClient
    {
        string _username;
        string _password;

        public RestClientWithBasicAuthentication(Uri baseAddress, string username, string password, TimeSpan timeout, ILogger logger)
            : base(baseAddress, timeout, logger)
        {
            _username = username;
            _password = password;

            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            var authValue = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic",
                                        Convert.ToBase64String(encoding.GetBytes($"{_username}:{_password}")));
            _client.DefaultRequestHeaders.Authorization = authValue;
        }

        /// <summary>
        /// Left empty, so PostAsync adds no extra content headers for this client.
        /// </summary>
        protected override void SetRequestHeaders(System.Net.Http.Headers.HttpHeaders httpHeaders)
        {

        }

        public override string ToString()
        {
            return $"BASICAUTH {base.ToString()}";
        }

    }


    /// <summary>
    /// Adds a Bearer token as a default Authorization header on every request.
    /// </summary>
    public class RestClientWithTokenAuthentication : RestClient
    {
        string _token;

        public RestClientWithTokenAuthentication(Uri baseAddress, string token, TimeSpan timeout, ILogger logger)
            : base(baseAddress, timeout, logger)
        {
            _token = token;

            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            // The token is sent as given, producing the header Authorization: Bearer followed by
            // the token.
            var authValue = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer",_token);
            _client.DefaultRequestHeaders.Authorization = authValue;
        }

        protected override void SetRequestHeaders(System.Net.Http.Headers.HttpHeaders httpHeaders)
        {

        }

        public override string ToString()
        {
            return $"TokenAuth {base.ToString()}";
        }

    }

}
