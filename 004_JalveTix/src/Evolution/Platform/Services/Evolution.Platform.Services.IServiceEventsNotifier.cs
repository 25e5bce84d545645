/*
 * Raises the HTTP route registration event and returns a task to await.
 */
namespace Evolution.Platform.Services
{
	using System.Threading.Tasks;

	public interface IServiceEventsNotifier
	{
	    Task NotifyOnRegisterHttpRoutesEvent();
	}
}
