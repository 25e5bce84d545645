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
	/// <summary>
	/// Runs a source repeatedly, waiting between empty rounds and backing off between errors.
	/// </summary>
	public class PollingStrategyImplementation : IDisposable
	{
		ILogger _logger;

		long[] _polling_backoff;
		Func<int, TimeSpan> _polling_interval_delay;
		Func<int, TimeSpan> _error_retry_delay;
		Func<Exception, bool> _retry_strategy;

		long[] _error_backoff;
		CancellationTokenSource _cancellation_source;

		public PollingStrategyImplementation(ILogger logger, long[] polling_backoff, long[] error_backoff = null)
		{
			_logger = logger;
			_cancellation_source = new CancellationTokenSource();

			_polling_backoff = polling_backoff;
			_polling_interval_delay = (retryCount) =>
			{
				// An empty polling table gives an index of -1 and throws when a delay is
				// requested.
				var backoff_index = Math.Min(retryCount - 1, _polling_backoff.Count() - 1);
				var delay = TimeSpan.FromMilliseconds(_polling_backoff[backoff_index]);
				_logger.Trace($"PollingDelay on PollingStrategyImplementation() count {retryCount} delay {delay.TotalMilliseconds}ms");
				return delay;
			};

			// Default error delays in ms, used when the caller passes null.
			_error_backoff = error_backoff ?? new long[] { 20, 100, 500, 1000, 5000, 10000 };
			_error_retry_delay = (retryCount) =>
			{
				var backoff_index = Math.Min(retryCount - 1, _error_backoff.Count() - 1);
				var delay = TimeSpan.FromMilliseconds(_error_backoff[backoff_index]);
				_logger.Trace($"RetryWithBackoffStrategy on PollingStrategyImplementation() count {retryCount} delay {delay.TotalSeconds}s");
				return delay;
			};

			_retry_strategy = (ex) =>
			{
				_logger.Trace($"RetryPolicy on PollingStrategyImplementation() ex.type {ex.GetOriginalException().GetType().ToString()}, ex.msg: {ex.GetOriginalException().Message}");
				_logger.Debug($"  {ex.GetOriginalException().StackTrace}");
				return true;
			};
		}

		#region Stream queries operations via Pull+Polling

		public IEnumerable<T> StartPolling<T>(Func<IEnumerable<T>> stream_factory, CancellationToken cancel)
		{
			// Despite its name, this counts consecutive empty rounds; a round that returns data
			// resets it to zero, so the delay falls back to the first entry.
			int errors = 0;
			int failures = 0;
			while (!cancel.IsCancellationRequested)
			{
				// get all the data, even if backend is perpetual.
				// note that stream_factory may only return after cancel is signalled.
				IEnumerable<T> methods;
				bool any;
				try
				{
					methods = stream_factory();
					// Any() and the foreach below each enumerate the sequence, so a lazy factory
					// result is evaluated twice.
					any = methods.Any();
				}
				catch (Exception ex)
				{
					// A failing round waits on the error backoff table and polls again.
					_logger.TraceException(ex, "UsePollingStrategy", true);
					Thread.Sleep(_error_retry_delay(++failures));
					continue;
				}
				failures = 0;
				if (!any)
				{
					var delay = _polling_interval_delay(++errors);
					// Blocks the enumerating thread for the delay; cancellation is not observed
					// during the sleep.
					Thread.Sleep(delay);
				}
				else
				{
					// Reset before yielding, so the next empty round starts again from the
					// shortest delay.
					errors = 0;
					foreach (var method in methods)
					{
						// abort sequence.
						// note that stream_factory may only return after cancel is signalled, 
						// hence we need to check and short circuit at each step manually.
						if (cancel.IsCancellationRequested) break; 

						yield return method;
					}

				}
			}
		}

		/// <summary>
		/// Repeats the source sequence while the given condition holds, retrying on errors
		/// with the error backoff strategy. Polling interval uses backoff strategy between repetitions.
		/// </summary>
		public IObservable<T> StartPolling<T>(Func<IObservable<T>> stream_factory_obs,
													  Func<int, bool> repeatCondition, int maxErrors)
		{
			// The merge with concurrency 1 defers each factory call until subscription, so retries
			// and repeats call the factory again.
			var ret = Observable.Merge(
					Observable.Return(1L).Select(o =>
						Observable.Defer<T>(
							() =>
							{
								try
								{
									var res = stream_factory_obs();
									return res;
								}
								catch (Exception ex)
								{
									_logger.TraceException(ex, "UsePollingStrategy", true);
									return Observable.Throw<T>(ex);
								}
							})),
					1)
				.RetryWithBackoffStrategy(maxErrors, _error_retry_delay, _retry_strategy)
				.RepeatWithBackoffStrategy(repeatCondition, _polling_interval_delay);
			return ret;
		}
		#endregion

		#region IDisposable Support
		private bool disposedValue = false; // Para detectar llamadas redundantes

		protected virtual void Dispose(bool disposing)
		{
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
