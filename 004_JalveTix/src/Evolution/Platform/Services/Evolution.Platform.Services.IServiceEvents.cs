/*
 * Subscribes an observer to the HTTP route registration events.
 */
namespace Evolution.Platform.Services
{
    public interface IServiceEvents
    {
        void Subscribe(IRegisterHttpRoutesObserver observer);
    }
}
