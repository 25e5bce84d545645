/*
 * Tests named-service dispatch. A catalog on the container maps a name to a typed handler. The
 * dispatcher converts a JSON request to that type, runs the handler and returns the reply with the
 * caller's correlation id. The last test covers the retrying InvokeService helper on an observable
 * of services.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Evolution.Platform.Core.IoC.Funq;
using Evolution.Platform.Services;
using Newtonsoft.Json.Linq;
using Xunit;
using ZALTEVAN.Core.Logging;

namespace Evolution.Tests.Platform.Hosting
{
    public class NamedServicesTests
    {
        public class Greet { public string FirstName { get; set; } }
        public class Greeting { public string Text { get; set; } }

        /// <summary>
        /// Each call builds a new container, so every test gets a fresh catalog and dispatcher.
        /// </summary>
        private static INamedServiceDispatcher Dispatcher()
        {
            var container = new Container();
            container.Register<ILogger>(new RecordingLogger());
            container.UseNamedServicesCatalog("test");
            // Registered after the catalog is in place: the dispatcher sees the shared catalog.
            container.Resolve<INamedServicesCatalog>().RegisterWithName<Greet, Greeting>("Greet",
                () => req => Task.FromResult(new Greeting { Text = "hello " + req.FirstName }));
            return container.Resolve<INamedServiceDispatcher>();
        }

        [Fact]
        public async Task Dispatcher_runs_the_named_service_and_keeps_the_correlation_id()
        {
            // The lookup ignores case, so "greet" finds the service registered as "Greet".
            var result = await Dispatcher().InvokeActionCommand(new InvokeNamedServiceRequest
            {
                ServiceName = "greet",
                CorrelationId = "corr-1",
                Request = JObject.Parse("{\"FirstName\":\"Fred\"}"),
            });

            Assert.Equal("corr-1", result.CorrelationId);
            Assert.Equal("hello Fred", Assert.IsType<Greeting>(result.Response).Text);
        }

        [Theory]
        [InlineData("unknown", typeof(KeyNotFoundException))]
        [InlineData("greet", typeof(System.ArgumentNullException))]
        public async Task Dispatcher_rejects_unknown_names_and_null_requests(string name, System.Type error)
        {
            // An unknown name fails with KeyNotFoundException, and a known name with a null
            // request fails with ArgumentNullException.
            var ex = await Record.ExceptionAsync(() => Dispatcher().InvokeActionCommand(new InvokeNamedServiceRequest { ServiceName = name, Request = null }));
            Assert.IsType(error, ex);
        }

        [Fact]
        public async Task InvokeService_retries_a_transient_failure_up_to_its_retry_count()
        {
            int calls = 0;
            // Odd-numbered calls fail with HttpRequestException, and even-numbered calls answer n
            // + 1.
            var flaky = Observable.Return(ZALTEVAN.Core.ServiceFactory<int, int>.FromFunction(n =>
                ++calls % 2 == 1 ? Task.FromException<int>(new HttpRequestException("connection refused")) : Task.FromResult(n + 1)));

            // With a retry count of 1, call 1 fails and call 2 returns 2.
            Assert.Equal(2, await flaky.InvokeService(1, TimeSpan.FromSeconds(10), 1));
            Assert.Equal(2, calls);
            // With a retry count of 0, the third call is odd, so it fails and its error is passed
            // straight on, making three calls in all.
            await Assert.ThrowsAsync<HttpRequestException>(async () => await flaky.InvokeService(1, TimeSpan.FromSeconds(10), 0));
            Assert.Equal(3, calls);
        }
    }
}
