// Common base of the server stand-ins in this folder (not itself a stand-in): a small HTTP server
// on 127.0.0.1:<port> (Kestrel from the ASP.NET Core shared framework, listening on the loopback
// address only, whatever Host header the client sends, e.g. "localhost"), answering JSON the way
// the platform's clients expect (003 wire rules): 200 + JSON body on success, 404 for an unknown
// route, and 500 + ResponseStatus JSON (ErrorCode "Exception", SerializedException) when a
// handler throws.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace Stubs.Servers
{
    public abstract class StubHttpServer : IDisposable
    {
        WebApplication _app;

        public int Port { get; }

        /// <summary>http://127.0.0.1:port/</summary>
        public Uri BaseUri { get; }

        protected StubHttpServer(int port)
        {
            Port = port;
            BaseUri = new Uri($"http://127.0.0.1:{port}/");
        }

        /// <summary>Cancelled when the server is asked to stop (e.g. SIGTERM or Ctrl-C to the program).</summary>
        public System.Threading.CancellationToken Stopping { get { return _app.Lifetime.ApplicationStopping; } }

        public StubHttpServer Start()
        {
            var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { Args = new string[0], ContentRootPath = AppContext.BaseDirectory });
            builder.WebHost.ConfigureKestrel(o => o.Listen(IPAddress.Loopback, Port));
            builder.Logging.ClearProviders();
            _app = builder.Build();
            _app.Run(Serve);
            _app.StartAsync().GetAwaiter().GetResult();
            return this;
        }

        async Task Serve(HttpContext ctx)
        {
            int status;
            string body;
            try
            {
                string request_body;
                using (var reader = new StreamReader(ctx.Request.Body, Encoding.UTF8))
                    request_body = await reader.ReadToEndAsync();
                var path = Uri.UnescapeDataString(ctx.Request.Path.Value ?? "").Trim('/');
                var reply = Handle(ctx.Request.Method, path, request_body, name => ctx.Request.Headers[name].ToString());
                if (reply == null)
                {
                    status = 404;
                    body = $"no route {ctx.Request.Method} /{path}";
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
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json; charset=utf-8";
            await ctx.Response.WriteAsync(body ?? "", Encoding.UTF8);
        }

        /// <summary>
        /// Answers one request; path has no leading or trailing '/'; header gives a request header
        /// ("" when absent). Null means "no such route" (404).
        /// </summary>
        protected abstract Reply Handle(string method, string path, string body, Func<string, string> header);

        protected static T Read<T>(string body)
        {
            return JsonConvert.DeserializeObject<T>(body);
        }

        protected static Reply Ok(object body) { return new Reply(200, body); }

        public void Dispose()
        {
            if (_app == null)
                return;
            _app.StopAsync().GetAwaiter().GetResult();
            _app.DisposeAsync().AsTask().GetAwaiter().GetResult();
            _app = null;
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
