/*
 * Messaging contract that posts a JSON message to a topic, sends it to one receiver, or broadcasts
 * it to all.
 */
namespace Evolution.Hubs
{
    public interface IBusHub
	{
		void PostTopic(string topic, string event_type, string json_message);
		void SendDirectMessage(string to_receiver, string event_type, string json_message);
		void BroadcastAll(string guid, string event_type, string json_message);
	}
}
