/*
 * Shared fixtures for the core tests: two small JSON payload types, a logger that records its
 * lines, and an HTTP server on the loopback address that records each request and answers from a
 * handler. A test builds LocalHttpServer with a handler that maps a RecordedRequest to a status
 * and a body, and points a client at BaseUri. Afterwards it reads Requests to check what arrived.
 * Disposing the server closes the listener, which ends its receive loop.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using ZALTEVAN.Core.Logging;

namespace Evolution.Tests.Core
{
    public class AddRequest
    {
        public int A { get; set; }
        public int B { get; set; }
    }

    public class AddReply
    {
        public int Sum { get; set; }
        public string By { get; set; }
    }

    /// <summary>Keeps every logged line.</summary>
    public class ListLogger : ILogger
    {
        /// <summary>
        /// Each line starts with a level letter and a space, such as "E " for Error, so tests can
        /// match on that prefix.
        /// </summary>
        public readonly ConcurrentQueue<string> Lines = new ConcurrentQueue<string>();
        public void Trace(string sTexto) { Lines.Enqueue("T " + sTexto); }
        public void Debug(string sTexto) { Lines.Enqueue("D " + sTexto); }
        public void Info(string sTexto) { Lines.Enqueue("I " + sTexto); }
        public void Warning(string sTexto) { Lines.Enqueue("W " + sTexto); }
        public void Error(string sTexto) { Lines.Enqueue("E " + sTexto); }
    }

    public class RecordedRequest
    {
        public string Method;
        /// <summary>
        /// Taken from RawUrl, so it holds the path and any query, such as "/api/items/1".
        /// </summary>
        public string Path;
        public string ContentType;
        public string Accept;
        public string Authorization;
        /// <summary>
        /// Null when the request carried no Expect header.
        /// </summary>
        public string Expect;
        public string Body;
    }

    /// <summary>
    /// HTTP server on 127.0.0.1 at a free port; the handler gives (status, body) for each request.
    /// </summary>
    public sealed class LocalHttpServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Func<RecordedRequest, (int, string)> _handler;
        public readonly ConcurrentQueue<RecordedRequest> Requests = new ConcurrentQueue<RecordedRequest>();
        public Uri BaseUri { get; }

        public LocalHttpServer(Func<RecordedRequest, (int, string)> handler)
        {
            _handler = handler;
            // The port is reserved first so the listener prefix can name it; HttpListener prefixes
            // must end in a slash.
            BaseUri = new Uri($"http://127.0.0.1:{FreePort()}/");
            _listener.Prefixes.Add(BaseUri.ToString());
            _listener.Start();
            Task.Run(Loop);
        }

        public static int FreePort()
        {
            // Port 0 lets the system pick a free port, which is read back and released at once;
            // the caller can then bind it or use it as an address where nothing listens.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private async Task Loop()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                // Once Dispose closes the listener, the pending wait throws and the loop ends
                // here.
                try { ctx = await _listener.GetContextAsync(); }
                catch { return; }
                var req = ctx.Request;
                string body;
                using (var reader = new StreamReader(req.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
                var rec = new RecordedRequest
                {
                    Method = req.HttpMethod, Path = req.RawUrl, ContentType = req.ContentType,
                    Accept = req.Headers["Accept"], Authorization = req.Headers["Authorization"],
                    Expect = req.Headers["Expect"], Body = body
                };
                // Recorded before the handler runs, so tests see each request with its full body
                // whatever status is returned.
                Requests.Enqueue(rec);
                var (status, reply) = _handler(rec);
                // A null reply is sent as an empty body.
                var bytes = Encoding.UTF8.GetBytes(reply ?? "");
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = "application/json";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
