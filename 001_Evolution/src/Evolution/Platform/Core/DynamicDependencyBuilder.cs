/*
 * Registers a caller-supplied IHostedServiceMain factory in the host's container; Apply finishes
 * synchronously and Dispose releases nothing.
 */
using ZALTEVAN.Core;
using JalveTix.Types.Platform.Matrix;

namespace Evolution.Platform.Core
{
    public class DynamicDependencyBuilder : IDependencyBuilder
    {
        System.Func<IHostedServiceMain> _factory;

        public DynamicDependencyBuilder(System.Func<IHostedServiceMain> factory)
        {
            _factory = factory;
        }

        public System.Threading.Tasks.Task<Nothing> Apply(IServiceHostContext context)
        {
            // The delegate itself is registered, not an instance, so whoever resolves it decides
            // when to build a main service.
            context.Container.Register<System.Func<IHostedServiceMain>>(_factory);
            return ZALTEVAN.Core.Tasks.FromResult();
        }

        public void Dispose()
        {
        }
    }
}
