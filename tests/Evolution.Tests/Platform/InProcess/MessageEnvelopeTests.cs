/*
 * Tests the message envelope that pairs a body with string headers: which headers creation adds,
 * and how correlation, activity and user headers are read and written. It also covers how messages
 * pass through services and map their bodies, and how AddHeaders wraps plain requests in messages
 * and unwraps replies. Echo answers with the request number and the evo-login header, so its text
 * shows which headers reached the service.
 */
using Evolution.Tests.Platform.Hosting;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using JalveTix.Platform.Messages;
using JalveTix.Types.Data.MsSql;
using Xunit;
using ZALTEVAN.Core;

namespace Evolution.Tests.Platform.InProcess
{
    public class MessageEnvelopeTests
    {
        public class Ping { public int N { get; set; } }
        public class Pong { public string Text { get; set; } }

        /// <summary>
        /// Echo reads evo-login from the request headers, which shows the user header travelled
        /// with the message.
        /// </summary>
        private static readonly IService<Message<Ping>, Message<Pong>> Echo =
            ServiceFactory<Message<Ping>, Message<Pong>>.FromFunction(m => Task.FromResult(m.Map(p => new Pong { Text = "pong " + p.N + " for " + m.Metadata["evo-login"] })));

        [Fact]
        public async Task Message_carries_body_and_headers_through_services()
        {
            var given = new Dictionary<string, string> { { "evo-corr-id", "c-1" }, { "evo-activity-id", Guid.NewGuid().ToString() } };
            var request = Message.CreateMessage(new Ping { N = 3 }, given);
            request.Metadata.SetUserName("ana");
            // Calling SetUserName twice keeps the first value, since the reply later reads "ana".
            request.Metadata.SetUserName("eve");

            Assert.Equal(typeof(Ping).FullName, request.BodyTypeName());
            Assert.Equal("c-1", request.CorrelationId());
            Assert.True(Guid.TryParse(request.Metadata["evo-msg-id"], out _));
            Assert.Equal(Environment.MachineName, request.Metadata["rbs2-audit-machine"]);
            Assert.True(DateTimeOffset.TryParse(request.Metadata["evo-starttime"], out _));
            Assert.Equal(Guid.Empty, request.ActivityId()); // always reset on creation
            Assert.Equal(2, given.Count);                    // the given headers are copied, not changed

            // SendMessage wraps a new body with the given headers, so the reply carries the
            // request's message id and login.
            var reply = await Echo.SendMessage(new Ping { N = 4 }, request.Metadata);
            Assert.Equal("pong 4 for ana", reply.Body.Text);
            Assert.Equal("c-1", reply.SetCorrelationIdFrom("c-1").CorrelationId());
            Assert.Equal(request.Metadata["evo-msg-id"], reply.Metadata["evo-msg-id"]);

            // Mapping the reply body: "pong 3 for ana" is 14 characters.
            var chained = await Task.FromResult(request).AndThen(Echo).MapAsync(p => p.Text.Length);
            Assert.Equal("pong 3 for ana".Length, chained.Body);
            // Apply runs a plain service on the body (3 + 2 = 5), and Invoke does the same with a
            // function.
            Assert.Equal(5, (await request.Apply(ServiceFactory<Ping, int>.FromFunction(p => Task.FromResult(p.N + 2)))).Body);
            Assert.Equal("3!", (await request.Invoke(p => Task.FromResult(p.N + "!"))).Body);
        }

        [Fact]
        public void Activity_id_is_set_from_the_current_activity_and_read_back()
        {
            var message = Message.CreateMessage(new Ping());
            // The ambient activity id is state outside this test, so it is restored in finally.
            var previous = Trace.CorrelationManager.ActivityId;
            try
            {
                var current = Guid.NewGuid();
                Trace.CorrelationManager.ActivityId = current;
                Assert.Equal(current, message.SetCurrentActivityId().ActivityId());
                Assert.Equal(current, message.GetActivityId());
            }
            finally { Trace.CorrelationManager.ActivityId = previous; }

            // A header that is not a GUID and a missing header both read as Guid.Empty rather than
            // failing, and a missing correlation header reads as null.
            message.Metadata["evo-activity-id"] = "not a guid";
            Assert.Equal(Guid.Empty, message.ActivityId());
            message.Metadata.Remove("evo-activity-id");
            Assert.Equal(Guid.Empty, message.ActivityId());
            Assert.Null(message.CorrelationId());
        }

        [Fact]
        public void Message_requires_body_and_headers()
        {
            // The null checks report the parameter name: headers for the constructor and body for
            // CreateMessage.
            Assert.Equal("headers", Assert.Throws<ArgumentNullException>(() => new Message<Ping>(new Ping(), null)).ParamName);
            Assert.Equal("body", Assert.Throws<ArgumentNullException>(() => Message.CreateMessage<Ping>(null)).ParamName);
        }

        [Fact]
        public async Task AddHeaders_wraps_plain_requests_with_its_metadata_and_unwraps_the_reply()
        {
            var headers = new Metadata { { "evo-login", "ana" } };
            // AddHeaders turns a plain Ping into a message with the given headers and returns only
            // the reply's body.
            var plain = new AddHeaders<Ping, Pong>(headers).AndThen(Echo);
            Assert.Equal("pong 1 for ana", (await plain.Apply(new Ping { N = 1 })).Text);

            Message<Ping> seen = null;
            var inner = ServiceFactory<Message<Ping>, Message<Pong>>.FromFunction(m => { seen = m; return Echo.Apply(m); });
            // With a policy that never rejects, the fail-fast filter passes calls through, and
            // AddHeaders chains onto it.
            var chained = new ZALTEVAN.Core.FailFast<Ping, Pong>(ZALTEVAN.Core.FailFastPolicies.NoFailFast(), new RecordingLogger())
                .AddHeaders(headers).AndThen(inner);
            Assert.Equal("pong 2 for ana", (await chained.Apply(new Ping { N = 2 })).Text);
            // The inner service saw a message whose body type name was set to Ping.
            Assert.Equal(typeof(Ping).FullName, seen.BodyTypeName());
            Assert.Single(headers); // the filter's own headers stay as given
        }
    }
}
