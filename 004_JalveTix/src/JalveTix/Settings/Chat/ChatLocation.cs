/*
 * Location of the chat endpoint as scheme, host, port and path, plus named overrides of the same
 * type. Only the path gets a default value; the other fields and Overrides stay null.
 */
using System.Collections.Generic;

namespace JalveTix.Settings.Chat
{
    public class ChatLocation : IOverridable<ChatLocation>
    {
        public string AbsolutePath { get; set; }

        public string Port { get; set; }

        public string Host { get; set; }

        public string Schema { get; set; }

        public Dictionary<string,ChatLocation> Overrides {get;set;}

        public ChatLocation()
        {
            Schema = Host = Port = null;
            AbsolutePath = "/Evolution/WebChat";
        }
    }
}
