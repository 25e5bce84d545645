/*
 * Observer that is notified asynchronously when HTTP routes are to be registered.
 */
namespace Evolution.Platform.Services
{
    using System.Threading.Tasks;
    
    public interface IRegisterHttpRoutesObserver
    {
        Task OnRegisterRoutes();
    }
}
