/*
 * Holds a notification code, numeric type and message.
 */
namespace JalveTix.Types.DTO
{
    public class Notification
    {
        public string Code { get; set; }
        public long Type { get; set; }
        public string Message { get; set; }
    }
}
