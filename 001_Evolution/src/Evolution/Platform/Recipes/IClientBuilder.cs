/*
 * Fluent builder: ForRemoteService returns the builder for chaining, Build returns an IService,
 * and Register returns a Funq Container.
 */
using System;

using ZALTEVAN.Core;

namespace Evolution.Platform.Recipes
{
    public interface IClientBuilder
    {
        IClientBuilder ForRemoteService<T, R>(string service_name_fn, TimeSpan timeout);
        IService<T, R> Build<T, R>(string service_name, TimeSpan timeout);
        global::Evolution.Platform.Core.IoC.Funq.Container Register();
    }
}
