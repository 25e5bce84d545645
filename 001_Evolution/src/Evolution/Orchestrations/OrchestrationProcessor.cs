/*
 * Runs an orchestration. The initial message goes to a state resolved from a child container, each
 * catalogued component for that message type is started, and every message the components emit is
 * fed into that same state. The state's Completed task is the result.
 */
using Evolution.Platform.Core.IoC.Funq;
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace Evolution.Orchestrations
{

    public class OrchestrationProcessor : IOrchestrationProcessor 
    {
        Container _container;
        IOrchestrationComponentCatalog _handler_catalog;

        public OrchestrationProcessor(Container container, IOrchestrationComponentCatalog catalog)
        {
            _handler_catalog = catalog;
            _container = container.CreateChildContainer();
        }

        public Task<R> Apply<T, R>(T message) where T : IOrchestrationInitialMessage
        {
            var components = _handler_catalog.GetComponentsFor<T>();

            var state_T = _container.Resolve<IOrchestrationState<T, R>>();
            state_T.Consume(message);

            // Merge interleaves all component streams, and Aggregate folds them into the state.
            // Because the state is the seed, zero components still yield it. Single blocks until
            // every stream completes and rethrows any stream error.
            var aggregation =
                components
                .Select(component => component.Initiate(message))
                .Merge()
                .Aggregate(state_T, (state, ev) =>
                {
                    InvokeConsume(state, ev);
                    return state;
                })
                .Single();

            return aggregation.Completed();
        }

        private static void InvokeConsume<T, R>(IOrchestrationState<T, R> state, IOrchestrationMessage message) where T : IOrchestrationInitialMessage
        {
            // If Consume throws for a message, the exception is ignored and folding continues with
            // the next message.
            try
            {
                state.Consume(message);
            }
            catch (Exception)
            {
            }
        }
    }

}
