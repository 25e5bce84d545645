/*
 * Declares a contract for types that expose a settable room id.
 */
namespace JalveTix.Types.TextMessage
{
	public interface IHaveRoomId
	{
		string RoomId { get; set;}
	}
}
