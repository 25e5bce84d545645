// Stands in for the synchronous REST client ZALTEVAN.Comun.Net.RestClient of the outside library
// ZALTEVAN.Comun (not on any registry), as called by 001 AuthClient and GenericConnectorClient:
// base URL, ContentType, Accept, Headers, MakeRequest(path, parameters, body). Works over HttpClient.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace ZALTEVAN.Comun.Net
{
    public class RestClient
    {
        private static readonly HttpClient _http = new HttpClient(new HttpClientHandler { UseProxy = false });

        private readonly string _baseUrl;
        private string _contentType = "application/json";
        private string _accept;

        /// <summary>
        /// Extra request headers (e.g. Authorization), sent with every request.
        /// </summary>
        public List<KeyValuePair<string, string>> Headers { get; set; }

        public RestClient(string url)
        {
            if (url == null) throw new ArgumentNullException("url");
            _baseUrl = url.TrimEnd('/');
            Headers = new List<KeyValuePair<string, string>>();
        }

        public void ContentType(string contentType)
        {
            _contentType = contentType;
        }

        public void Accept(string accept)
        {
            _accept = accept;
        }

        /// <summary>
        /// Sends the request and returns the response body. With a body it is a POST of that body
        /// (encoded in the content type's charset, UTF-8 by default), without one a GET. The second
        /// argument's meaning is not known from the callers (they pass null): taken as a query
        /// string appended to the path. A non-success status throws HttpRequestException with the
        /// status and the body.
        /// </summary>
        public string MakeRequest(string path, string parameters, string body)
        {
            var url = _baseUrl + "/" + (path ?? "").TrimStart('/');
            if (!string.IsNullOrEmpty(parameters))
                url += (parameters.StartsWith("?") ? "" : "?") + parameters;

            using (var request = new HttpRequestMessage(body == null ? HttpMethod.Get : HttpMethod.Post, url))
            {
                if (body != null)
                {
                    var media = MediaTypeHeaderValue.Parse(_contentType ?? "application/json");
                    var encoding = string.IsNullOrEmpty(media.CharSet) ? Encoding.UTF8 : Encoding.GetEncoding(media.CharSet);
                    request.Content = new ByteArrayContent(encoding.GetBytes(body));
                    request.Content.Headers.ContentType = media;
                }
                if (!string.IsNullOrEmpty(_accept))
                    request.Headers.Accept.ParseAdd(_accept);
                if (Headers != null)
                    foreach (var h in Headers)
                        request.Headers.TryAddWithoutValidation(h.Key, h.Value);

                using (var response = _http.Send(request))
                {
                    var text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    if (!response.IsSuccessStatusCode)
                        throw new HttpRequestException(string.Format("{0} {1}: {2}", (int)response.StatusCode, response.ReasonPhrase, text), null, response.StatusCode);
                    return text;
                }
            }
        }
    }
}
