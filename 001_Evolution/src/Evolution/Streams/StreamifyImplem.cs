/*
 * Wraps a synchronous enumerable factory as an observable that calls the factory on each
 * subscription and passes errors to RetryWithBackoffStrategy with a count of 10. Create builds a
 * fresh instance per stream, each holding its own logger, delay functions and cancellation source.
 * The backoff tables are static and shared by all instances.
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
	public class StreamifyImplem<TMessageType> : IDisposable
	{
		private ILogger _logger;

		/// <summary>
		/// Each table holds milliseconds indexed by count minus one, and counts beyond the end
		/// reuse the last entry.
		/// </summary>
		private static long[] _polling_backoff = new[] {100L, 100L, 100L, 250L, 250L, 250L, 500L, 500L, 500L, 1000L, 2000L};
		private static long[] _error_backoff = new[] { 100L, 500L, 1000L, 2000L, 5000L, 10000L, 30000L };

		private Func<int, TimeSpan> _polling_interval_delay;
		private Func<int, TimeSpan> _error_retry_delay;
		private Func<Exception, bool> _retry_strategy;

		private CancellationTokenSource _cancellation_source;


		private StreamifyImplem(ILogger logger)
		{
			_logger = logger;
			_cancellation_source = new CancellationTokenSource();

			_polling_interval_delay = (retryCount) =>
			{
				// Counts start at 1: a count of 1 gives index 0 and 100 ms, while a count of 20
				// gives min(19, 10) = 10 and 2000 ms.
				var backoff_index = Math.Min(retryCount - 1, _polling_backoff.Count() - 1);
				var delay = TimeSpan.FromMilliseconds(_polling_backoff[backoff_index]);
				_logger.Trace($"PollingDelay on InnerEventStoreStreamsPublisher() count {retryCount} delay {delay.TotalMilliseconds}ms");
				return delay;
			};

			_error_retry_delay = (retryCount) =>
			{
				// Example: a count of 3 gives 1000 ms, and a count of 9 gives min(8, 6) = 6 and
				// 30000 ms.
				var backoff_index = Math.Min(retryCount - 1, _error_backoff.Count() - 1);
				var delay = TimeSpan.FromMilliseconds(_error_backoff[backoff_index]);
				_logger.Trace($"RetryWithBackoffStrategy on InnerEventStoreStreamsPublisher() count {retryCount} delay {delay.TotalSeconds}s");
				return delay;
			};

			_retry_strategy = (ex) =>
			{
				_logger.Trace($"RetryPolicy on InnerEventStoreStreamsPublisher() ex.type {ex.GetOriginalException().GetType().ToString()}, ex.msg: {ex.GetOriginalException().Message}");
				_logger.Debug($"  {ex.GetOriginalException().StackTrace}");
				// Every exception is treated as retryable once its original exception is logged.
				return true;
			};
		}

		public static IObservable<TMessageType> Create(Func<bool, IEnumerable<TMessageType>> factory, ILogger logger)
		{
			var streams = new StreamifyImplem<TMessageType>(logger);
			return streams.CreateObservableStream(factory);
		}

		public IObservable<TMessageType> CreateObservableStream(Func<bool, IEnumerable<TMessageType>> factory)
		{
			// "get data synchronously" strategy for IEnumerables
			var token = _cancellation_source.Token;

			// Merge with concurrency 1 over a single inner observable yields just that deferred
			// sequence. Defer reruns the factory on each subscription, so each retry fetches
			// afresh.
			var observables = Observable.Merge(
										Observable.Return(1L).Select(o =>
											Observable.Defer<TMessageType>(() =>
											{
												try
												{
													// ToObservable enumerates lazily, so exceptions
													// raised while iterating arrive as OnError instead
													// of being caught here.
													return factory(false).ToObservable();
												}
												catch (Exception ex)
												{
													_logger.TraceException(ex, "CreateStream", true);
													return Observable.Throw<TMessageType>(ex);
												}
											})),
										1)
										.RetryWithBackoffStrategy(10, _error_retry_delay, _retry_strategy);
			return observables;
		}


		#region IDisposable Support
		private bool disposedValue = false; // Para detectar llamadas redundantes

		protected virtual void Dispose(bool disposing)
		{
			// The flag makes repeated Dispose calls cancel only once.
			if (!disposedValue)
			{
				if (disposing)
				{
					_cancellation_source.Cancel();
				}
				disposedValue = true;
			}
		}

		// This code added to correctly implement the disposable pattern.
		public void Dispose()
		{
			// No cambiar este código.  Coloque el código de limpieza en Dispose (bool disposing) arriba.
			Dispose(true);
		}
		#endregion
	}

}
