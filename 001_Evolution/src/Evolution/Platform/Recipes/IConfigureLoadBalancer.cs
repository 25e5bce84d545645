/*
 * Typed step that chooses the server set for a service name, with a timeout.
 */
using System;

using ZALTEVAN.Core;

namespace Evolution.Platform.Recipes
{
    public interface IConfigureLoadBalancer<T, R>
    {
        ILoadBalancerConfigured<T, R> UseServerSetForServiceName(string serviceName, TimeSpan timeout);
    }
}
