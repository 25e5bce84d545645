/*
 * Addresses a message to an entity by type and code, with a message type and text.
 */
namespace JalveTix.Types.DTO
{
    public class SendMessageRequest
    {
        public int TypeEntity { get; set; } //3=group, 4=agent
        public string CodeEntity { get; set; }
        public long MsgType { get; set; } //1=Urgent, 2=Information
        public string Message { get; set; }
    }
}
