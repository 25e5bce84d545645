// Common base of the server stand-ins in this folder (not itself a stand-in): a small HTTP server
// on 127.0.0.1:<port> (also reachable as localhost:<port>) over the framework's HttpListener, answering JSON the way the platform's
// clients expect (003 wire rules): 200 + JSON body on success, 404 for an unknown route, and
// 500 + ResponseStatus JSON (ErrorCode "Exception", SerializedException) when a handler throws.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Stubs.Servers
{
    public abstract class StubHttpServer : IDisposable
    {
        readonly HttpListener _listener = new HttpListener();
        readonly CancellationTokenSource _stop = new CancellationTokenSource();
        Task _loop;

        public int Port { get; }

        /// <summary>http://127.0.0.1:port/</summary>
        public Uri BaseUri { get; }

        protected StubHttpServer(int port)
        {
            Port = port;
            BaseUri = new Uri($"http://127.0.0.1:{port}/");
            _listener.Prefixes.Add(BaseUri.ToString());
            // Clients that name the host "localhost" (SimpleRegistryProvider) send that Host header.
            _listener.Prefixes.Add($"http://localhost:{port}/");
        }

        public StubHttpServer Start()
        {
            _listener.Start();
            _loop = Task.Run(AcceptLoop);
            return this;
        }

        async Task AcceptLoop()
        {
            while (!_stop.IsCancellationRequested)
            {
                HttpListenerContext ctx;
                try { ctx = await _listener.GetContextAsync(); }
                catch when (_stop.IsCancellationRequested || !_listener.IsListening) { return; }
                catch (HttpListenerException) { return; }
                _ = Task.Run(() => Serve(ctx));
            }
        }

        void Serve(HttpListenerContext ctx)
        {
            int status;
            string body;
            try
            {
                string request_body;
                using (var reader = new StreamReader(ctx.Request.InputStream, ctx.Request.ContentEncoding ?? Encoding.UTF8))
                    request_body = reader.ReadToEnd();
                var path = ctx.Request.Url.AbsolutePath.Trim('/');
                var reply = Handle(ctx.Request.HttpMethod, path, request_body, ctx.Request);
                if (reply == null)
                {
                    status = 404;
                    body = $"no route {ctx.Request.HttpMethod} /{path}";
                }
                else
                {
                    status = reply.Status;
                    body = reply.Body is string s && (reply.Raw || reply.Status != 200) ? s : JsonConvert.SerializeObject(reply.Body);
                }
            }
            catch (Exception e)
            {
                status = 500;
                body = JsonConvert.SerializeObject(new
                {
                    ErrorCode = "Exception",
                    Message = e.Message,
                    CanRetry = false,
                    StackTrace = (string)null,
                    Errors = new object[0],
                    SerializedException = JsonConvert.SerializeObject(new Exception(e.Message)),
                });
            }
            try
            {
                var bytes = Encoding.UTF8.GetBytes(body ?? "");
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = "application/json; charset=utf-8";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
            catch (Exception) { /* client went away */ }
        }

        /// <summary>
        /// Answers one request; path has no leading or trailing '/'. Null means "no such route"
        /// (404).
        /// </summary>
        protected abstract Reply Handle(string method, string path, string body, HttpListenerRequest request);

        protected static T Read<T>(string body)
        {
            return JsonConvert.DeserializeObject<T>(body);
        }

        protected static Reply Ok(object body) { return new Reply(200, body); }

        public void Dispose()
        {
            _stop.Cancel();
            try { _listener.Stop(); _listener.Close(); } catch (ObjectDisposedException) { }
            try { _loop?.Wait(TimeSpan.FromSeconds(5)); } catch (AggregateException) { }
        }
    }

    public class Reply
    {
        public int Status;
        public object Body;
        /// <summary>A string body sent as it is, not as a JSON string.</summary>
        public bool Raw;
        public Reply(int status, object body, bool raw = false) { Status = status; Body = body; Raw = raw; }
    }
}
