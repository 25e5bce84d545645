/*
 * Exercises the HTTP client helpers against a LocalHttpServer whose Routes table answers by method
 * and path, and tests the JSON and error-decoding pieces without a network. Clients use a base of
 * "api/" under the server address, so a call to "items/1" arrives as "/api/items/1". Any unrouted
 * request gets 503 with "{}", which drives the failure cases. The later tests build ResponseStatus
 * bodies directly and check that MakeFailedTask turns them back into the matching exception.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Xunit;
using ZALTEVAN.Core;
using ZALTEVAN.Core.Http;

namespace Evolution.Tests.Core
{
    public class HttpRestTests
    {
        static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);

        /// <summary>
        /// The key is the method, a space and the raw path with its query. POST calc/add decodes
        /// the body and returns A + B, so A=4, B=5 gives Sum 9.
        /// </summary>
        static (int, string) Routes(RecordedRequest r)
        {
            switch (r.Method + " " + r.Path)
            {
                case "GET /api/items/1": return (200, "{\"Sum\":5}");
                case "PUT /api/items/1": return (200, "{\"Sum\":6}");
                case "DELETE /api/items/1": return (200, "{\"Sum\":7}");
                case "POST /api/calc/add":
                    var req = JsonConvert.DeserializeObject<AddRequest>(r.Body);
                    return (200, JsonConvert.SerializeObject(new AddReply { Sum = req.A + req.B }));
                // A success status with a body that is not JSON, used to reach the decode failure.
                case "POST /api/calc/garbled": return (200, "<html>");
                default: return (503, "{}");
            }
        }

        [Fact]
        public async Task RestClient_verbs_reach_the_server_and_decode_json()
        {
            using (var server = new LocalHttpServer(Routes))
            {
                var baseUri = new Uri(server.BaseUri, "api/");
                using (var client = HttpRest.NewClient(baseUri, Timeout, new ListLogger()))
                {
                    Assert.Equal(5, (await client.GetAsync<AddReply>("items/1")).Sum);
                    Assert.Equal(6, (await client.PutAsync<AddRequest, AddReply>("items/1", new AddRequest { A = 1 })).Sum);
                    // The non-generic PutAsync hands back the response body as text instead of a
                    // decoded object.
                    Assert.Equal("{\"Sum\":6}", await client.PutAsync("items/1", new AddRequest { A = 1 }));
                    Assert.Equal(7, (await client.DeleteAsync<AddReply>("items/1")).Sum);
                    // ToService turns a path into a service whose Apply posts the request as JSON
                    // and decodes the reply.
                    Assert.Equal(9, (await client.ToService<AddRequest, AddReply>("calc/add").Apply(new AddRequest { A = 4, B = 5 })).Sum);
                }

                // Both clients call the same route and differ only in the Authorization header
                // they send, which is checked below from the recorded requests.
                using (var basic = new RestClientWithBasicAuthentication(baseUri, "ana", "s3cret", Timeout, new ListLogger()))
                using (var token = new RestClientWithTokenAuthentication(baseUri, "tok-1", Timeout, new ListLogger()))
                {
                    await basic.GetAsync<AddReply>("items/1");
                    await token.GetAsync<AddReply>("items/1");
                    // the string form shown in logs, through object
                    Assert.Equal($"BASICAUTH REST {baseUri}", ((object)basic).ToString());
                }

                var auth = new List<string>();
                foreach (var r in server.Requests) auth.Add(r.Authorization);
                // Basic authentication sends user:password as ASCII bytes, Base64-encoded after
                // "Basic ".
                Assert.Contains("Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes("ana:s3cret")), auth);
                Assert.Contains("Bearer tok-1", auth);
            }
        }

        /// <summary>
        /// Assert.IsType checks the exact type, so GET must fail with plain Exception while PUT and
        /// DELETE fail with HttpRequestException; all three hit the unrouted 503.
        /// </summary>
        [Theory]
        [InlineData("GET", typeof(Exception))]
        [InlineData("PUT", typeof(HttpRequestException))]
        [InlineData("DELETE", typeof(HttpRequestException))]
        [InlineData("POST", typeof(DeserializeException))]
        public async Task RestClient_refuses_what_is_not_200_json(string verb, Type expected)
        {
            using (var server = new LocalHttpServer(Routes))
            using (var client = HttpRest.NewClient(new Uri(server.BaseUri, "api/"), Timeout, new ListLogger()))
            {
                Task task;
                if (verb == "GET") task = client.GetAsync<AddReply>("missing");
                else if (verb == "PUT") task = client.PutAsync<AddRequest, AddReply>("missing", new AddRequest());
                else if (verb == "DELETE") task = client.DeleteAsync<AddReply>("missing");
                else task = client.ToService<AddRequest, AddReply>("calc/garbled").Apply(new AddRequest());

                var ex = await Record.ExceptionAsync(() => task);

                Assert.IsType(expected, ex);
                // The POST case gets a 200 with "<html>", so the failure comes from decoding and
                // Details carries the raw body. The other cases carry the 503 reason phrase as
                // their message.
                if (verb == "POST") Assert.Equal("raw nontent: <html>", ((ServiceException)ex).Details);
                else Assert.Equal("Service Unavailable", ex.Message);
            }
        }

        [Fact]
        public async Task Raw_client_hands_back_the_response_unchecked()
        {
            using (var server = new LocalHttpServer(Routes))
            using (var raw = HttpRest.NewRawClient(server.BaseUri, "text/plain", Timeout))
            {
                // The relative path resolves against BaseUri, so "other" is unrouted, and its 503
                // comes back as a response rather than an exception.
                var response = await raw.Apply(new HttpRequestMessage(HttpMethod.Get, "other"));

                Assert.Equal(HttpStatusCode.ServiceUnavailable, response.StatusCode);
                Assert.Equal("{}", await response.Content.ReadAsStringAsync());
                // The media type given to NewRawClient is sent as the Accept header.
                Assert.Equal("text/plain", Assert.Single(server.Requests).Accept);
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public async Task Json_filters_encode_the_request_and_decode_the_reply(bool decodeHttpAppErrors)
        {
            string seen = null;
            // The inner service stands for the transport: it records the JSON it is given and
            // returns a fixed reply text.
            var inner = ServiceFactory<string, string>.FromFunction(json => { seen = json; return Tasks.FromResult("{\"Sum\":12,\"By\":\"inner\"}"); });
            Filter<AddRequest, AddReply, string, string> filter = decodeHttpAppErrors
                ? (Filter<AddRequest, AddReply, string, string>)new DecodeHttpAppErrors<AddRequest, AddReply>()
                : new JsonCodec<AddRequest, AddReply>();

            // AndThen puts the filter in front of the inner service, so the request is serialized
            // on the way in and the reply is deserialized on the way out. Both filters must give
            // the same result for a successful reply.
            var reply = await filter.AndThen(inner).Apply(new AddRequest { A = 5, B = 7 });

            Assert.Equal("{\"A\":5,\"B\":7}", seen);
            Assert.Equal(12, reply.Sum);
            Assert.Equal("inner", reply.By);
        }

        public static IEnumerable<object[]> ServerExceptions()
        {
            yield return new object[] { new ServiceException("busy", "queue full", true) };
            yield return new object[] { new ItemNotFoundServiceException("order 7") };
            yield return new object[] { new DuplicateKeyServiceException("order 7") };
            yield return new object[] { new ValidationServiceException("Name", "too long") { MyProperty = "p" } };
            yield return new object[] { new AuthorizationFailureException(new List<string> { "admin", "owner" }) };
        }

        [Theory]
        [MemberData(nameof(ServerExceptions))]
        public async Task Server_exception_survives_the_response_status_round_trip(ServiceException sent)
        {
            // The error code is the exception's type name, and the exception itself travels
            // serialized inside the status, which is the form the decoder reads to rebuild it.
            var status = new ResponseStatus(sent.GetType().Name, sent.Message) { SerializedException = JsonConvert.SerializeObject(sent) };
            var response = new HttpResponseMessage(HttpStatusCode.InternalServerError)
            {
                Content = new StringContent(JsonConvert.SerializeObject(status)),
                RequestMessage = new HttpRequestMessage(HttpMethod.Post, "http://127.0.0.1/x")
            };

            var ex = await Record.ExceptionAsync(() => response.MakeFailedTask<AddReply>());

            // The rebuilt exception must have exactly the sent type and keep the message, retry
            // flag, Details and any property specific to that type.
            Assert.IsType(sent.GetType(), ex);
            var got = (ServiceException)ex;
            Assert.Equal(sent.Message, got.Message);
            Assert.Equal(sent.IsRetriable, got.IsRetriable);
            Assert.Equal(sent.Details, got.Details);
            if (sent is ValidationServiceException v) Assert.Equal(v.MyProperty, ((ValidationServiceException)got).MyProperty);
            if (sent is AuthorizationFailureException a) Assert.Equal(a.FailedRequirements, ((AuthorizationFailureException)got).FailedRequirements);
        }

        [Theory]
        [InlineData("NoSuchException")]
        [InlineData("ResponseStatus")]
        public async Task Error_code_that_is_no_service_exception_becomes_DeserializeException(string errorCode)
        {
            // The serialized exception is valid and only the error code fails: one code names no
            // known type, the other names a type that is not a ServiceException.
            var status = new ResponseStatus(errorCode, "x") { SerializedException = JsonConvert.SerializeObject(new ServiceException("x", false)) };
            var response = new HttpResponseMessage(HttpStatusCode.NotAcceptable) { Content = new StringContent(JsonConvert.SerializeObject(status)) };

            var ex = await Record.ExceptionAsync(() => response.MakeFailedTask<AddReply>());

            Assert.IsType<DeserializeException>(ex);
            Assert.Equal("Type is not a ServiceException", ex.InnerException.Message);
        }

        [Fact]
        public async Task Response_status_alone_gives_a_service_exception_with_its_retry_flag()
        {
            // With no serialized exception, the status alone becomes a ServiceException. The test
            // expects CanRetry to set IsRetriable and the message to gain " retriable".
            var ex = await Record.ExceptionAsync(() => new ResponseStatus("E1", "overloaded") { CanRetry = true }.MakeFailedTask<AddReply>());

            var se = Assert.IsType<ServiceException>(ex);
            Assert.True(se.IsRetriable);
            Assert.Equal("overloaded retriable", se.Message);
        }
    }
}
