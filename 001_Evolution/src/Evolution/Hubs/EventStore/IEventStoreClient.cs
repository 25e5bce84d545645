/*
 * Defines a disposable client contract that asynchronously saves a batch of untyped event objects.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Evolution.Hubs.EventStore
{
    public interface IEventStoreClient : IDisposable
    {
        Task Save(IEnumerable<object> events);
    }
}
