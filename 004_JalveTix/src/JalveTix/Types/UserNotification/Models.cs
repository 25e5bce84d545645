using System;
using System.Data.SqlClient;

namespace JalveTix.Types.UserNotification
{  
    /// <summary>
    /// Message sent to the agent desktop to show a notification raised by a plugin.
    /// </summary>
    public class UpdateUserNotificationMessage
    {
        // The name of the plugin that has put the message in.
        public string PluginName { get; set; }
        public long SessionId { get; set; } // The current agent session id.
        public string Text { get; set; } // The message, this can contain HTML elements to be shown to agent.
        public Uri URL { get; set; } // Only show the notification when the agent desktop is showing given URL.
        #region ctor
        /// <summary>
        /// Only for Json Deserializing.
        /// </summary>
        public UpdateUserNotificationMessage()
        {

        }
        public UpdateUserNotificationMessage(string pluginName, long sessionId, string text, Uri url)
        {
            PluginName = pluginName;
            SessionId = sessionId;
            Text = text;
            URL = url;
        }
        #endregion
        /// <summary>
        /// Declared with new rather than override, so string.Format and any call through an object
        /// reference still use Object.ToString.
        /// </summary>
        public new string ToString()
        {
            return string.Format("UpdateUserNotificationMessage[{0}]", ToStringMembers());
        }
        public string ToStringMembers()
        {
            // The label keeps its spelling as PlugiName; anything parsing these log lines depends
            // on the exact text.
            return string.Format("PlugiName: {0}, SessionId:{1}, Text:{2}, URL:{3}", 
                PluginName, SessionId, Text, URL);
        }
    }

    /// <summary>
    /// Same message with a token added for the web service entry point.
    /// </summary>
    public class UpdateUserNotificationMessageWS : UpdateUserNotificationMessage
    {
        public string Token { get; set; }

        #region ctor
        /// <summary>
        /// Only for Json deserializing.
        /// </summary>
        public UpdateUserNotificationMessageWS()
        {

        }
        public UpdateUserNotificationMessageWS(string token,string pluginName, long sessionId, string text, Uri url)
            : base(pluginName, sessionId, text, url)
        {
            Token = token;
        }
        #endregion
        public new string ToString()
        {
            return string.Format("UpdateUserNotificationMessageWS[{0}]", ToStringMembers());
        }
        /// <summary>
        /// Hides the base method; base.ToStringMembers is called explicitly so the token comes
        /// first, followed by the base fields.
        /// </summary>
        public new string ToStringMembers()
        {
            return string.Format("Token:{0}, {1}", Token, base.ToStringMembers());
        }
    }

    /// <summary>
    /// State change of a notification; Active false means the notification is no longer shown.
    /// </summary>
    public class UpdateUserNotificationState
    {
        public string PluginName { get; set; } // The name of the plugin that has put the message in.
        public long SessionId { get; set; } // The current agent session id.
        public bool Active { get; set; } // True-The Notification is being show right now,False-The Notification is not longer active.
        public string Text { get; set; } // The message, this can contain HTML elements to be shown to agent.
        public Uri URL { get; set; } // Only show the notification when the agent desktop is showing given URL.
       
        #region ctor
        /// <summary>
        /// Only for Json Deserializing.
        /// </summary>
        public UpdateUserNotificationState()
        {

        }
        public UpdateUserNotificationState(string pluginName, long sessionId, bool active, string text, Uri url)
        {
            PluginName = pluginName;
            SessionId = sessionId;
            Active = active;
            Text = text;
            URL = url;
        }
        #endregion
        /// <summary>
        /// Hides Object.ToString instead of overriding it, so only calls through this static type
        /// reach it.
        /// </summary>
        public new string ToString()
        {
            return string.Format("UpdateUserNotificationState[{0}]", ToStringMembers());
        }
        public string ToStringMembers()
        {
            return string.Format("PluginName: {0}, SessionId:{1}, Active:{2}, Text:{3}, URL:{4}",
                PluginName, SessionId, Active, Text, URL);
        }
    }

    /// <summary>
    /// State update carrying a token for the web service entry point.
    /// </summary>
    public class UpdateUserNotificationStateWS : UpdateUserNotificationState
    {
        public string Token { get; set; }

        #region ctor
        /// <summary>
        /// Only for Json deserializing.
        /// </summary>
        public UpdateUserNotificationStateWS()
        {

        }
        public UpdateUserNotificationStateWS(string token, string pluginName, long sessionId, bool active, string text, Uri url)
            : base(pluginName, sessionId, active, text, url)
        {
            Token = token;
        }
        #endregion
        
        public new string ToString()
        {
            return string.Format("UpdateUserNotificationStateWS[{0}]", ToStringMembers());
        }
        /// <summary>
        /// Puts the token in front of the base members, in the same layout as the message variant.
        /// </summary>
        public new string ToStringMembers()
        {
            return string.Format("Token:{0}, {1}", Token, base.ToStringMembers());
        }
    }
}
