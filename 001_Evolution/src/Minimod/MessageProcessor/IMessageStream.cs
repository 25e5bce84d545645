/*
 * Disposable observable stream of objects that also accepts sent values of any type.
 */
using System;
namespace Minimod.MessageProcessor
{
    public interface IMessageStream : IObservable<Object>, IDisposable
    {
        void Send<T>(T value);
    }
}
