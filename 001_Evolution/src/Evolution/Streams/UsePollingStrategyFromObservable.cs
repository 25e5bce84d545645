/*
 * Extension overloads that poll an observable factory through
 * PollingStrategyImplementation.StartPolling. The repeat condition ignores the round count and
 * holds until the token is cancelled, and maxErrors 3 goes to the retry step. The TimeSpan
 * overload converts the tables to whole milliseconds.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using Evolution.Platform.ReactiveExtensions;

namespace Evolution.Streams
{
	public static class UsePollingStrategyFromObservable
	{
		public static IObservable<TMessageType> UsePollingStrategy<TMessageType>(this Func<IObservable<TMessageType>> observable_factory, CancellationToken cancel,
			ILogger logger, long[] polling_backoff_in_ms, long[] error_backoff_in_ms = null)
		{
			// A null error table makes the implementation use its default of 20, 100, 500, 1000,
			// 5000 and 10000 ms.
			var implementation = new PollingStrategyImplementation(logger, polling_backoff_in_ms, error_backoff_in_ms);
			var polling_sequence = implementation.StartPolling(observable_factory, (count) => !cancel.IsCancellationRequested, maxErrors:3);

			return polling_sequence;
		}

		public static IObservable<TMessageType> UsePollingStrategy<TMessageType>(this Func<IObservable<TMessageType>> observable_factory, CancellationToken cancel,
			ILogger logger, TimeSpan[] polling_backoff, TimeSpan[] error_backoff = null)
		{
			// Null stays null instead of becoming an empty array, so that default applies.
			return UsePollingStrategy(observable_factory, cancel, logger, polling_backoff.Select(ts => (long) ts.TotalMilliseconds).ToArray(),
				error_backoff == null ? null : error_backoff.Select(ts => (long) ts.TotalMilliseconds).ToArray());
		}
	}
}
