/*
 * Tests LoadBalancerProxy, which posts a request as JSON to an address taken from a server set and
 * decodes the JSON reply, against LocalHttpServer instances. The cases cover the wire form of the
 * request, moving past an address where nothing listens, timing out when the set holds no address,
 * and turning error statuses into the exception the server described. They also check that the
 * proxy moves to another server only on a retriable ServiceException. Status builds an error body
 * in the form these tests use: a ResponseStatus with the exception serialized inside.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Xunit;
using ZALTEVAN.Core;

namespace Evolution.Tests.Core
{
    public class LoadBalancerProxyTests
    {
        static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);

        /// <summary>
        /// Answers with the sum of the posted A and B and names the server in By, so a test can
        /// tell which instance replied.
        /// </summary>
        static (int, string) Adder(RecordedRequest r, string by)
        {
            var req = JsonConvert.DeserializeObject<AddRequest>(r.Body);
            return (200, JsonConvert.SerializeObject(new AddReply { Sum = req.A + req.B, By = by }));
        }

        static string Status(string errorCode, Exception ex)
        {
            return JsonConvert.SerializeObject(new ResponseStatus(errorCode, ex.Message) { SerializedException = JsonConvert.SerializeObject(ex) });
        }

        [Fact]
        public async Task Posts_json_to_the_instance_and_moves_past_a_dead_server()
        {
            using (var live = new LocalHttpServer(r => Adder(r, "live")))
            {
                var liveUri = new Uri(live.BaseUri, "svc/add");
                // A port found free and then released, so nothing listens there and a connection
                // to it fails.
                var deadUri = new Uri($"http://127.0.0.1:{LocalHttpServer.FreePort()}/svc/add");
                // the list rotates before each call, so the first call starts at the second address
                var serverSet = new StaticServerSet("adder", new[] { liveUri, deadUri });
                var logger = new ListLogger();
                // the way the platform builds it: factory, then a blocking CreateService
                using (var proxy = new LoadBalancerProxyFactory<AddRequest, AddReply>(serverSet, Timeout, logger).CreateService())
                {
                    // Following the rotation noted above, this call goes to the dead address first
                    // and then to the live one, which logs "Retrying adder".
                    var first = await proxy.Apply(new AddRequest { A = 20, B = 22 });
                    var second = await proxy.Apply(new AddRequest { A = 1, B = 2 });

                    Assert.Equal(42, first.Sum);
                    Assert.Equal("live", first.By);
                    Assert.Equal(3, second.Sum);
                }

                var rec = live.Requests.First();
                Assert.Equal("POST", rec.Method);
                Assert.Equal("/svc/add", rec.Path);
                Assert.Equal("application/json; charset=utf-8", rec.ContentType);
                Assert.Equal("application/json", rec.Accept);
                Assert.Null(rec.Expect);
                Assert.Equal("{\"A\":20,\"B\":22}", rec.Body);
                // Two requests: the dead address received none, and both calls ended on the live
                // server.
                Assert.Equal(2, live.Requests.Count);
                Assert.Contains(logger.Lines, l => l.Contains("Retrying adder"));
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public async Task Without_a_server_list_the_call_times_out(bool withRetryPolicy)
        {
            var logger = new ListLogger();
            // A ServerSet built from a name alone has no addresses, so the call can only run until
            // its timeout.
            using (var proxy = new LoadBalancerProxy<AddRequest, AddReply>(new ServerSet("nobody"), TimeSpan.FromMilliseconds(50), logger))
            {
                var started = DateTime.UtcNow;
                var ex = await Record.ExceptionAsync(() => withRetryPolicy
                    ? proxy.Apply(new AddRequest(), RetryPolicies.Backoff(2, TimeSpan.FromMilliseconds(1)))
                    : proxy.Apply(new AddRequest(), TimeSpan.FromMilliseconds(50)));

                Assert.IsType<TimeoutException>(ex);
                // the policy fetches the list three times
                Assert.True(DateTime.UtcNow - started >= TimeSpan.FromMilliseconds(withRetryPolicy ? 150 : 50));
            }
        }

        [Theory]
        [InlineData(401, typeof(UnauthorizedAccessException))]
        [InlineData(404, typeof(ItemNotFoundServiceException))]
        [InlineData(500, typeof(ValidationServiceException))]
        [InlineData(406, typeof(Exception))]
        [InlineData(400, typeof(ArgumentException))]
        public async Task Error_status_gives_back_the_servers_exception(int status, Type expected)
        {
            string body;
            if (status == 401) body = "no token";
            else if (status == 404) body = "";
            else if (status == 500) body = Status("ValidationServiceException", new ValidationServiceException("Name", "too long"));
            else if (status == 406) body = Status("Exception", new Exception("plain failure"));
            else body = Status("ArgumentException", new ArgumentException("bad argument"));

            // Every request gets the same status and body; Assert.Single below shows that none of
            // these error statuses makes the proxy try again.
            using (var server = new LocalHttpServer(r => (status, body)))
            using (var proxy = new LoadBalancerProxy<AddRequest, AddReply>(new StaticServerSet("adder", server.BaseUri), Timeout, new ListLogger()))
            {
                var ex = await Record.ExceptionAsync(() => proxy.Apply(new AddRequest()));

                Assert.IsType(expected, ex);
                if (status == 401) Assert.Equal("Unauthorized, no token", ex.Message);
                // A 404 with an empty body gives a message built from the server address followed
                // by a trailing space.
                if (status == 404) Assert.Equal($"ItemNotFound: {server.BaseUri} ", ex.Message);
                if (status == 500) Assert.Equal("too long", ((ServiceException)ex).Details);
                if (status == 406) Assert.Equal("plain failure", ex.Message);
                if (status == 400) Assert.Equal("bad argument", ex.Message);
                Assert.Single(server.Requests);
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public async Task Only_a_retriable_service_exception_moves_to_the_next_server(bool retriable)
        {
            var failure = Status("ServiceException", new ServiceException("busy", retriable));
            using (var failing = new LocalHttpServer(r => (500, failure)))
            using (var good = new LocalHttpServer(r => Adder(r, "good")))
            {
                // The good server is listed first, but the rotation makes the first call start at
                // the failing server.
                var serverSet = new StaticServerSet("adder", new[] { good.BaseUri, failing.BaseUri });
                using (var proxy = new LoadBalancerProxy<AddRequest, AddReply>(serverSet, Timeout, new ListLogger()))
                {
                    var task = proxy.Apply(new AddRequest { A = 1, B = 1 });
                    if (retriable)
                    {
                        Assert.Equal("good", (await task).By);
                    }
                    else
                    {
                        var ex = await Record.ExceptionAsync(() => task);
                        Assert.IsType<ServiceException>(ex);
                        Assert.Empty(good.Requests);
                    }
                    // In both cases the failing server is asked exactly once.
                    Assert.Single(failing.Requests);
                }
            }
        }
    }
}
