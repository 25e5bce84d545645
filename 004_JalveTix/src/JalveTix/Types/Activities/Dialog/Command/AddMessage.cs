/*
 * The request wraps one TextMessage. The response returns an integer MessageId and a MessageExists
 * flag.
 */
namespace JalveTix.Types.Activities.Dialog.Command
{
    using global::Evolution.Platform.TextMessages;

    public class AddMessageRequest
    {
        public TextMessage Message { get; set; }
    }

    public class AddMessageResponse
    {
        public int MessageId { get; set; }

        public bool MessageExists { get; set; }
    }
}
