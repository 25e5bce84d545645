/*
 * Tests the Retry filter and its policies against a service that keeps failing, then tests how the
 * distributor orders instances and what SLA a metered instance reports. FailingUntil counts calls
 * through the delegates it is given, so a test can read how many times the retry called the
 * service. Each Policies row pairs a policy built in Make with the number of calls expected before
 * the retry gives up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using JalveTix.Types.Platform.ServiceDiscovery;
using Xunit;
using ZALTEVAN.Core;

namespace Evolution.Tests.Core
{
    public class RetryAndDistributionTests
    {
        static readonly TimeSpan Ms1 = TimeSpan.FromMilliseconds(1);

        /// <summary>Fails (with a wrapped cause) until the given call, then answers 42.</summary>
        static IService<int, int> FailingUntil(int successCall, Func<int> count, Action inc)
        {
            return ServiceFactory<int, int>.FromFunction(x =>
            {
                // The count is raised before the check, so with successCall 3 the first two calls
                // fail (counts 1 and 2 are below 3) and the third answers (count 3 is not).
                inc();
                if (count() < successCall)
                    return TaskFailed.FromException<int>(new ServiceException("try later", new TimeoutException("cause"), true));
                return Tasks.FromResult(42);
            });
        }

        [Fact]
        public async Task Service_failing_twice_answers_on_the_third_call()
        {
            int calls = 0;
            var service = FailingUntil(3, () => calls, () => calls++).WithRetry(RetryPolicies.Backoff(5, Ms1, Ms1));

            Assert.Equal(42, await service.Apply(0));
            Assert.Equal(3, calls);
        }

        public static IEnumerable<object[]> Policies()
        {
            yield return new object[] { "NoRetry", 1 };
            yield return new object[] { "Backoff(2)", 3 };
            yield return new object[] { "Backoff(5, never)", 1 };
            yield return new object[] { "Retry(3)", 4 };
            yield return new object[] { "Retry(2, delays)", 3 };
            yield return new object[] { "Exponential(1)", 2 };
            yield return new object[] { "Exponential(deadline passed)", 1 };
            yield return new object[] { "Exponential(100)", 21 };
        }

        static Filter<int, int, int, int> Make(string name)
        {
            switch (name)
            {
                case "NoRetry": return new Retry<int, int>(RetryPolicies.NoRetry());
                case "Backoff(2)": return new Retry<int, int>(RetryPolicies.Backoff(2, Ms1));
                // The predicate refuses any ServiceException, so the first failure ends the retry
                // after one call.
                case "Backoff(5, never)": return new Retry<int, int>(RetryPolicies.Backoff(5, e => !(e is ServiceException), Ms1));
                // Three retries after the first call make four calls in all, as the Policies row
                // expects.
                case "Retry(3)": return new Retry<int, int>(3);
                case "Retry(2, delays)": return new Retry<int, int>(2, new[] { Ms1, Ms1 });
                case "Exponential(1)": return new Retry<int, int>(RetryPolicies.ExponentialBackoff(1, TimeSpan.Zero, Ms1, Ms1));
                // A negative time budget is already spent, so no retry follows the first call.
                case "Exponential(deadline passed)": return new Retry<int, int>(RetryPolicies.ExponentialBackoff(TimeSpan.FromTicks(-1), TimeSpan.Zero, Ms1, Ms1));
                // This allows up to 100 retries with no delay, yet the row expects 21 calls and a
                // give-up message, so the filter stops at its own limit before the policy does.
                default: return new Retry<int, int>(RetryPolicies.ExponentialBackoff(100, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero));
            }
        }

        [Theory]
        [MemberData(nameof(Policies))]
        public async Task Retry_gives_up_as_its_policy_says_with_the_services_own_exception(string policy, int expectedCalls)
        {
            int calls = 0;
            // int.MaxValue is never reached, so every call fails and only the policy decides when
            // to stop.
            var service = Make(policy).AndThen(FailingUntil(int.MaxValue, () => calls, () => calls++));

            var ex = await Record.ExceptionAsync(() => service.Apply(0));

            Assert.Equal(expectedCalls, calls);
            if (expectedCalls > 20)
            {
                Assert.Equal("Retry too many retryes! aborting", ex.Message);
            }
            else
            {
                var se = Assert.IsType<ServiceException>(ex);
                Assert.Equal("cause", se.Details);
            }
        }

        [Fact]
        public void Distributor_keeps_the_marks_of_each_instance_across_calls()
        {
            var a = new ServiceInstance("a", "svc", new Uri("http://127.0.0.1:1/"), new List<string>(), null);
            var b = new ServiceInstance("b", "svc", new Uri("http://127.0.0.1:2/"), new List<string>(), null);
            var distributor = new DynamicDistributor(new ServerSet("svc", new[] { a, b }), new ListLogger());

            // With no marks yet, instances come back in the order the set lists them.
            Assert.Equal(new[] { "a", "b" }, distributor.GetServices().Select(o => o.ServiceInstance.ServiceID));
            var offeredA = distributor.GetServices().First(o => o.ServiceInstance.ServiceID == "a");
            // Marks are made through the offered instance's context and persist in the
            // distributor, so a later GetServices call sees them.
            offeredA.Context.MarkSuccess();
            distributor.GetServices().First(o => o.ServiceInstance.ServiceID == "b").Context.MarkFailure();

            // lowest SLA first
            Assert.Equal(new[] { "b", "a" }, distributor.GetServices().Select(o => o.ServiceInstance.ServiceID));
        }

        [Theory]
        [InlineData("success", 1.0)]
        [InlineData("failure", 0.45 / 0.55)]
        [InlineData("ignored", 0.5 / 0.45)]
        [InlineData("failure,failure", 0.405 / 0.595)]
        public void Metered_instance_sla_follows_the_moving_averages(string marks, double sla)
        {
            var metered = new MeteredServiceInstance(new ServiceInstance());
            var context = new OfferedServiceInstance(metered).Context;
            foreach (var mark in marks.Split(','))
            {
                if (mark == "success") context.MarkSuccess();
                else if (mark == "failure") context.MarkFailure();
                else metered.OnIgnored();
            }
            // Compared to nine decimal places, since the expected values are floating-point
            // quotients.
            Assert.Equal(sla, metered.SLA, 9);
        }
    }
}
