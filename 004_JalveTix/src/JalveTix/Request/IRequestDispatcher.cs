/*
 * Sends a request of any IRequest type to be handled.
 */
using JalveTix.Request;

namespace JalveTix.Request
{
    public interface IRequestDispatcher
    {
        void Send<TRequest>(TRequest request) where TRequest : IRequest;
    }
}
