/*
 * Catalog of named service factories. Services are added by Type, by factory or by generic type,
 * and are looked up by name asynchronously or listed as name-factory pairs.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Evolution.Platform.Core;
using Evolution.Reflection;
using ZALTEVAN.Core;

namespace Evolution.Platform.Services
{
    public interface INamedServicesCatalog
    {
        void RegisterServices(params Type[] types_to_register);
        INamedServicesCatalog Register(Type service);
        INamedServicesCatalog Register(INamedServiceFactory named_service_factory);
        /// <summary>
        /// The generic form accepts only types that are both IService and IAmAutodiscoverable.
        /// </summary>
        INamedServicesCatalog Register<T>() where T : IService, IAmAutodiscoverable;
        Task<INamedServiceFactory> Get(string name);
        IEnumerable<KeyValuePair<string, INamedServiceFactory>> GetAll();
    }
}
