/*
 * A request completed from outside by setting a result or an exception, and awaited through its
 * task.
 */
using System;
using System.Threading.Tasks;

namespace JalveTix.Request
{
    public interface IAsyncRequest <TResponse> : IRequest
    {
        void SetResult(TResponse value);
        void SetException(Exception error);
        Task<TResponse> GetTask();
    }
}
