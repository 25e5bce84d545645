/*
 * Extension overloads that turn a factory of enumerables into a single enumerable, which runs
 * until the token is cancelled, by handing the factory to
 * PollingStrategyImplementation.StartPolling. The TimeSpan overloads convert the tables to
 * milliseconds, and the short forms supply a default error table. Because StartPolling is an
 * iterator, nothing is fetched until the result is enumerated. The enumerating thread sleeps
 * between rounds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using Evolution.Platform.ReactiveExtensions;

namespace Evolution.Streams
{
	public static class UsePollingStrategyExts
	{
		public static IEnumerable<TMessageType> UsePollingStrategy<TMessageType>(this Func<IEnumerable<TMessageType>> stream_factory, CancellationToken cancel,
			ILogger logger, long[] polling_backoff_in_ms)
		{
			// Failures wait 50, 200, 1000 and then 5000 ms, and the fourth and later consecutive
			// failures all wait 5000 ms.
			var error_backoff_in_ms = new long[] { 50, 200, 1 * 1000, 5 * 1000 };
			return UsePollingStrategy<TMessageType>(stream_factory, cancel, logger, polling_backoff_in_ms, error_backoff_in_ms);
		}

		public static IEnumerable<TMessageType> UsePollingStrategy<TMessageType>(this Func<IEnumerable<TMessageType>> stream_factory, CancellationToken cancel,
			ILogger logger, long[] polling_backoff_in_ms, long[] error_backoff_in_ms)
		{
			var implementation = new PollingStrategyImplementation(logger, polling_backoff_in_ms, error_backoff_in_ms);
			var polling_sequence = implementation.StartPolling(stream_factory, cancel);

			return polling_sequence;
		}

		public static IEnumerable<TMessageType> UsePollingStrategy<TMessageType>(this Func<IEnumerable<TMessageType>> stream_factory, CancellationToken cancel,
			ILogger logger, TimeSpan[] polling_backoff)
		{
			// The cast truncates fractional milliseconds, so 1.7 ms becomes 1.
			return UsePollingStrategy(stream_factory, cancel, logger, polling_backoff.Select(ts => (long)ts.TotalMilliseconds).ToArray());
		}

		public static IEnumerable<TMessageType> UsePollingStrategy<TMessageType>(this Func<IEnumerable<TMessageType>> stream_factory, CancellationToken cancel,
			ILogger logger, TimeSpan[] polling_backoff, TimeSpan[] error_backoff)
		{
			return UsePollingStrategy(stream_factory, cancel, logger,
										polling_backoff.Select(ts => (long)ts.TotalMilliseconds).ToArray(),
										error_backoff.Select(ts => (long)ts.TotalMilliseconds).ToArray());
		}
	}
}
