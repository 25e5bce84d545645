/*
 * A request that streams results: items, completion and errors are pushed in and read through its
 * observable.
 */
using System;

namespace JalveTix.Request
{
    public interface IObservableRequest<TResponse> : IRequest
    {
        void OnNext(TResponse result);
        void OnCompleted();
        void OnError(Exception error);
        IObservable<TResponse> GetObservable();
    }
}
