/*
 * Passes HttpRequestMessage objects straight to an HttpClient and returns the HttpResponseMessage
 * as it comes back. RestClient reads bodies as JSON, but this class leaves status checks and body
 * reading to the caller. The only header it adds is a default Accept when a format is given.
 */
using ZALTEVAN.Core;
using System;
using System.Threading.Tasks;

namespace ZALTEVAN.Core.Http
{
    // HTTP raw client (HttpRequestMessage -> HttpResponseMessage)
    // basicamente crea un HttpClient que usa HttpRequestMessage en vez de un simple request
 
    class RestRawClient : IService<System.Net.Http.HttpRequestMessage, System.Net.Http.HttpResponseMessage> {

        System.Net.Http.HttpClient _client;
        string _accepted_format;

        public RestRawClient(Uri baseAddress, string accepted_format, TimeSpan timeout)
        {

            _accepted_format = accepted_format;
            _client = new System.Net.Http.HttpClient();
            _client.BaseAddress = baseAddress;
            _client.Timeout = timeout;
            // A null or empty format adds no Accept header; Add appends to any Accept values
            // already present rather than replacing them.
            if (!string.IsNullOrEmpty(accepted_format) )
            {
                _client.DefaultRequestHeaders.Add("Accept", accepted_format);
            }
        }

        public RestRawClient(System.Net.Http.HttpClient client, string accepted_format)
        {
            _accepted_format = accepted_format;
            _client = client;
            if (!string.IsNullOrEmpty(accepted_format) )
            {
                _client.DefaultRequestHeaders.Add("Accept", accepted_format);
            }
        }


        public Task<System.Net.Http.HttpResponseMessage> Apply(System.Net.Http.HttpRequestMessage req)
        {
            // SendAsync does not throw on error status codes, so a 404 or 500 comes back as a
            // normal response for the caller to inspect.
            return _client.SendAsync(req);
        }

        public void Dispose()
        {
            // Also disposes an HttpClient that was passed in.
            _client.Dispose();
        
        }
    }
}
