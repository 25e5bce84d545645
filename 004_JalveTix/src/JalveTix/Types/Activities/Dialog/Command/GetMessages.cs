/*
 * The request names a dialog by id. The response exposes the messages as IEnumerable<MessageDTO>,
 * so through this property callers can only enumerate them.
 */
namespace JalveTix.Types.Activities.Dialog.Command
{
    using JalveTix.Types.Activities.Message;
    using System.Collections.Generic;

    public class GetMessagesRequest
    {
        public string DialogId { get; set; }
    }

    public class GetMessagesResponse
    {
        public IEnumerable<MessageDTO> Messages { get; set; }
    }
}
