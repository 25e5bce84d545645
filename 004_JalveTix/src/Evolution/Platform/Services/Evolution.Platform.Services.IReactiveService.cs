/*
 * Generic reactive mapping that takes a request of type T and returns an observable of R.
 */
namespace Evolution.Platform.Services
{
	using System;

	public interface IReactiveService<T, R>
	{
		IObservable<R> Apply(T request);
	}
	
	
}
