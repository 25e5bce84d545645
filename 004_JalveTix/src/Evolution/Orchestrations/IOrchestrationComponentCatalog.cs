/*
 * Returns the components that can be initiated by initial messages of type T.
 */
namespace Evolution.Orchestrations
{
    using System.Collections.Generic;

    public interface IOrchestrationComponentCatalog
    {
        IEnumerable<IOrchestrationComponentInitiatedBy<T>> GetComponentsFor<T>() where T : IOrchestrationInitialMessage;
    }
}
