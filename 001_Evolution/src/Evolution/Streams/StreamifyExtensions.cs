/*
 * Turns a factory of enumerables into an observable through StreamifyImplem.Create, which calls
 * the factory on every subscription. The second overload adapts a parameterless factory by
 * ignoring the bool argument.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using Evolution.Platform.ReactiveExtensions;


namespace Evolution.Streams
{
	public static class StreamifyExtensions
	{
		public static IObservable<T> Streamify<T>(this Func<bool, IEnumerable<T>> stream_factory, ILogger logger)
		{
			var stream = StreamifyImplem<T>.Create(stream_factory, logger);
			return stream;
		}

		public static IObservable<T> Streamify<T>(this Func<IEnumerable<T>> perpetual_stream_factory, ILogger logger)
		{
			Func<bool, IEnumerable<T>> stream_factory = (b) => perpetual_stream_factory();
			var stream = StreamifyImplem<T>.Create(stream_factory, logger);
			return stream;
		}
	}
}
