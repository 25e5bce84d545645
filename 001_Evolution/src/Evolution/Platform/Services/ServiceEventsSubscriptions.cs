/*
 * Keeps a list of route-registration observers. When notified, it awaits each observer's
 * OnRegisterRoutes in subscription order, one at a time.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Evolution.Platform.Services
{
    public class ServiceEventsSubscriptions: IServiceEvents, IServiceEventsNotifier
    {
        List<IRegisterHttpRoutesObserver> _registerHttpRoutesSebscriptions;

        public ServiceEventsSubscriptions() {
            _registerHttpRoutesSebscriptions = new List<IRegisterHttpRoutesObserver>();
        }

        public void Subscribe(IRegisterHttpRoutesObserver observer)
        {
            // Duplicates are not checked, so an observer subscribed twice is called twice.
            _registerHttpRoutesSebscriptions.Add(observer);
        }



        public async Task NotifyOnRegisterHttpRoutesEvent()
        {
            // If one observer throws, the observers after it are not called. A Subscribe during
            // the awaits makes the enumeration throw.
            foreach(var o in _registerHttpRoutesSebscriptions)
            {
                await o.OnRegisterRoutes();
            }
        }
    }
}
