/*
 * Parses the JSON held in a MessageDTO's Message text into a TextMessage. DateTimeZoneHandling.Utc
 * makes parsed dates come back as UTC DateTime values.
 */
using Evolution.Platform.TextMessages;
using JalveTix.Types.Activities.Message;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Evolution.Platform.DialogMgr
{
    public static class MessagesExt
    {
        public static TextMessage ToTextMessage(this MessageDTO msg)
        {
            var settings = new JsonSerializerSettings { DateTimeZoneHandling = DateTimeZoneHandling.Utc };
            var tm = JsonConvert.DeserializeObject<TextMessage>(msg.Message, settings);
            return tm;
        }

    }
}
