/*
 * Builds retry-delay functions that map a retry count to a TimeSpan: either a fixed table of
 * delays or a squared-seconds curve clamped to millisecond bounds.
 */
using System;
using System.Linq;

namespace Evolution.Platform.ReactiveExtensions
{
	public static class BackoffStrategies
	{
		public static readonly Func<int, TimeSpan> ExponentialBackoff = n => TimeSpan.FromSeconds( Math.Pow (n, 2.0) );

		public static Func<int,TimeSpan> BackoffDelay(params TimeSpan[] delays)
		{
			var max_index = delays.Count () - 1;
			return retry_count => {
				// Counts past the end of the table reuse its last delay, so a {100,500} ms table
				// at retry 4 gives 500 ms.
				var idx = (retry_count > max_index) ? (max_index) : (retry_count);
				return delays[ idx ];
			};
		}

		public static Func<int,TimeSpan> BackoffDelay(params int[] delays_millisecond)
		{
			var _delays = delays_millisecond.Select (ms => TimeSpan.FromMilliseconds (ms)).ToArray ();
			return BackoffDelay (_delays);
		}

		public static Func<int,TimeSpan> ExponentialBackoffMs(int min_ms, int max_ms)
		{
			if (min_ms < 0) min_ms = 1;
			if (max_ms < min_ms) max_ms = min_ms;

			return n => {
				var base_v = BackoffStrategies.ExponentialBackoff( n ).TotalMilliseconds ;
				// With bounds of 100 and 5000 ms, n=2 gives 4000 ms, and n=10 gives 100000 ms,
				// which is clamped to 5000.
				var rc = Math.Max (min_ms, Math.Min (max_ms, base_v));
				return TimeSpan.FromMilliseconds ( rc );
			};
		}
	}
}
