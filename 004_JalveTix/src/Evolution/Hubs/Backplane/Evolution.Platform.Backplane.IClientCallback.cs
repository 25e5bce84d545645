/*
 * Callback a backplane client implements to receive agent status changes.
 */
namespace Evolution.Hubs.Backplane
{
    public interface IBackplaneHubClientCallback
    {
        void OnAgentStatusChanged(AgentStatusChanged agent_status);
    }
}
