/*
 * The request wraps one TextMessage. Unlike AddMessageResponse, the MessageId in this response is
 * a string.
 */
namespace JalveTix.Types.Activities.Dialog.Command
{
	using global::Evolution.Platform.TextMessages;

	public class DeleteMessageRequest
    {
        public TextMessage Message { get; set; }
	}

	public class DeleteMessageResponse
    {
        public string MessageId { get; set; }
	}
}
