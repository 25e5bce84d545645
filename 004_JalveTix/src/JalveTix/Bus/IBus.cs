/*
 * A message bus: registers typed handlers and sends messages. AutoRegister returns the bus, so
 * calls can be chained.
 */
using System;

namespace JalveTix.Bus
{
    public interface IBus
    {
        void Register<T>(Action<T> messageHandler);

        void Send(object message);
        void Send<T>(T message);

        IBus AutoRegister(params object[] handlers);
    }
}
