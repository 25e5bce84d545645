using JalveTix.Types.Platform.ServiceDiscovery;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Text;

namespace ZALTEVAN.Core
{
    /// <summary>
    /// Holds the current instances of one named service. Each new list is published to subscribers.
    /// </summary>
    public class ServerSet : IDisposable
    {
        // variables
        protected IList<ServiceInstance> _serviceInstances;
        protected object _lock;
        protected Subject<IList<ServiceInstance>> _sequence;

        // properties
        public string ServiceName { get; protected set; }
        /// <summary>
        /// Builds a new list of addresses from the current instances on every read.
        /// </summary>
        public IList<Uri> Addresses { get { return ServiceInstances.Select(srv => srv.ServiceAddress).ToList(); } }
        /// <summary>
        /// Returns the stored list itself, not a copy. Update swaps in a new list rather than
        /// changing this one.
        /// </summary>
        public IList<ServiceInstance> ServiceInstances { get { lock (_lock) { return _serviceInstances; } } }

        // constructors
        public ServerSet(string ServiceName)
        {
            // objesct lock
            _lock = new object();

            // set the name
            this.ServiceName = ServiceName;

            // create the service instance list
            _serviceInstances = new List<ServiceInstance>();

            // create the sequence
            _sequence = new Subject<IList<ServiceInstance>>();
        }

        /// <summary>
        /// Copies the incoming list, so later changes to the caller's list are not seen. Null
        /// becomes an empty list.
        /// </summary>
        [JsonConstructor]
        public ServerSet(string ServiceName, IList<ServiceInstance> ServiceInstances)
            : this(ServiceName)
        {
            // set the list
            _serviceInstances = ServiceInstances == null? new List<ServiceInstance>() : new List<ServiceInstance>(ServiceInstances);
        }

        // public api
        public void Update(IList<ServiceInstance> services)
        {
            // set current value
            var current_value = new List<ServiceInstance>();

            // lock
            lock (_lock)
            {
                // initialize it
                if (_serviceInstances.Equals(services)) { return; }
                // The stored list and the published list are separate copies, so a subscriber
                // changing its list cannot alter the stored state.
                _serviceInstances = new List<ServiceInstance>(services);
                current_value = new List<ServiceInstance>(services);
            }

            // update the sequence with a new value
            _sequence.OnNext(current_value);
        }

        /// <summary>
        /// Each subscriber first gets the current list, if it is not empty, then later updates.
        /// Replay(1) with RefCount shares one subscription and gives late subscribers the last
        /// list.
        /// </summary>
        public IObservable<IList<ServiceInstance>> GetObservable()
        {
            // create the obersvable
            var observable = Observable.Create<IList<ServiceInstance>>(observer =>
            {
                // use a list, as we get an explict interface cast exception occasionally
                var si = new List<ServiceInstance>();

                // lock for updates
                lock (_lock)
                {
                    // Snapshot taken under the lock, so a concurrent Update cannot change the list
                    // while it is copied.
                    si.AddRange(_serviceInstances);

                    // An empty list is not emitted on subscription. Updates to an empty list are still
                    // published.
                    if (si.Any()) { observer.OnNext(si); }

                    // Updates are delivered on a new thread, because of ObserveOn with the new thread
                    // scheduler. The subscription is made under the same lock, so an Update after the
                    // snapshot is not missed.
                    return _sequence.Subscribe(observer);
                }

            }).ObserveOn(NewThreadScheduler.Default)
               .SubscribeOn(ThreadPoolScheduler.Instance)
               .Replay(1)
               .RefCount();

            // return the observable
            return observable;
        }

        public override string ToString()
        {
            // builder
            var builder = new StringBuilder();
            builder.AppendFormat("ServerSet");
            builder.AppendLine("");
            builder.AppendFormat("  ServiceName: {0}", ServiceName);
            builder.AppendLine("");

            // Lists one line per instance address.
            foreach (var address in Addresses)
            {
                builder.AppendFormat("    BaseAddress: {0}", address.ToString());
                builder.AppendLine("");
            }

            return builder.ToString();
        }

        public virtual void Dispose()
        {
        }

        public IObservable<IOfferedServiceInstance> GetServices()
        {
            // lock the service enumeration
            lock (_lock)
            {
                // The instances are copied under the lock, but enumeration happens later, when the
                // observable is subscribed.
                return _serviceInstances.Select(si =>
                {
                    return new DefaultOfferedServiceInstance(si);
                }).ToObservable();
            }
        }
    }
}
