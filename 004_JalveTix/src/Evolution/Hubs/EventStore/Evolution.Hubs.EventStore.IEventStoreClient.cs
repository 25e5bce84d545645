/*
 * Disposable client that saves a batch of event objects of any type asynchronously.
 */
namespace Evolution.Hubs.EventStore
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    
    public interface IEventStoreClient : IDisposable
    {
        Task Save(IEnumerable<Object> events);
    }
}
