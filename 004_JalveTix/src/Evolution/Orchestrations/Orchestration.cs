/*
 * Both contracts here have the same shape, a bus property plus SubscribeToBus, and the handler's T
 * must be an orchestration.
 */
namespace Evolution.Orchestrations
{
    using JalveTix.Bus;

    public interface IOrchestrationHandlerFor<T> where T : IOrchestration
    {
        IBus Bus { get; set; }
        void SubscribeToBus(IBus bus);
    }

    public interface IOrchestration
    {
        IBus Bus { get; set; }
        void SubscribeToBus(IBus bus);
    }
}
