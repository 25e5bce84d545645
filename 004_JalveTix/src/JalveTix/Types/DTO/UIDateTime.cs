/*
 * Holds a user time zone name and id, a server time zone name and id, and user and server
 * date-times. The class is internal, so only its own assembly can use it.
 */
using System;

namespace JalveTix.Types.DTO
{
    internal class UIDateTime
    {
        public string UserTZName { get; set; }
        public long UserTZId { get; set; }
        public string ServerTzName { get; set; }
        public string ServerTZId { get; set; }
        public DateTime UserDateTime { get; set; }
        public DateTime ServerDateTime { get; set; }

        /// <summary>
        /// The returned instance has every field at its default.
        /// </summary>
        public static UIDateTime ToUserTZDateTime(DateTime dateTime, User user = null)
        {
            var response = new UIDateTime();
            //if user is null user service is in server mode and TimeZones not configured
            if (user == null)
            {
                response.UserTZId = 0;
            }

            return response;
        }

        public static DateTime FromUserTZDateTime(DateTime dateTime)
        {
            return new DateTime();
        }

        public static string ViewFromToUIDateTimeToString(UIDateTime dateTime)
        {
            return ""; 
        }
    }
}
