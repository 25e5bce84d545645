/*
 * Composes a service with a following step, either a function or a second service, into one new
 * service that applies the step to each reply once the first call finishes.
 */
using JalveTix.Platform.Messages;
using System;
using System.Threading.Tasks;

namespace ZALTEVAN.Core {

	public static class ServicestExtensions {
		public static IService<T, ROut> AndThen<T, RIn, ROut>(this IService<T, RIn> srv, Func<RIn, ROut> transform) {
			Func<T, Task<ROut>> wrap = dto => {
				return srv.Apply(dto).Then(resp => transform(resp));
			};
			return ServiceFactory<T, ROut>.FromFunction(wrap);
		}
		public static IService<T, ROut> AndThen<T, RIn, ROut>(this IService<T, RIn> srv, IService<RIn, ROut> transform) {
			Func<T, Task<ROut>> wrap = dto => {
				return srv.Apply(dto).Then(resp => transform.Apply(resp));
			};
			return ServiceFactory<T, ROut>.FromFunction(wrap);
		}
	}
}
