/*
 * Offers the same topic, direct and broadcast JSON messaging as IBusHub, declared as a separate
 * contract for presence.
 */
namespace Evolution.Hubs
{
    public interface IPresenceHub
	{
		void PostTopic(string topic, string event_type, string json_message);
		void SendDirectMessage(string to_receiver, string event_type, string json_message);
		void BroadcastAll(string guid, string event_type, string json_message);
	}
}
