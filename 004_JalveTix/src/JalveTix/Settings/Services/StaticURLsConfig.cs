/*
 * Holds fixed service addresses: chat pages, the activities store and the messaging API, each as a
 * ServiceEndpoint. It also holds a table that maps a matched URL to a private and a public
 * address. The constructor fills every entry with localhost or fixed host names and overrides only
 * the endpoint fields it lists.
 */
using System;
using System.ComponentModel;
using JalveTix.Settings.Attributes;
using System.Linq;

namespace JalveTix.Settings.Services {

    /// <summary>
    /// The expandable-object attribute is applied at class level here, so it travels with the type
    /// wherever the type is used as a property.
    /// </summary>
    [ConvertAsExpandableObject]
    public class WebAgentAPIMappingsItem {

        [Description("Matching URL (when ScriptServer is accessed)")]
        public string URLToMatch { get; set; }

        [Description("Map to WebAgentAPI scheme+host+port (within LAN)")]
        public Uri PrivateURL { get; set; }

        [Description("Map to WebAgentAPI scheme+host+port (from WAN or Internet)")]
        public Uri PublicURL { get; set; }

        public override string ToString() {
            return string.Format("{0}->Priv: {1}, Pub: {2}", URLToMatch, PrivateURL, PublicURL);
        }
    }

    [EditableConfigurationAttributte]
    public class StaticURLs {

        [Description("Local chat URI parameters.")]
        [ConvertAsExpandableObject]
        public ServiceEndpoint LocalChat { get; set; }

        [Description("Web chat URI parameters.")]
        [ConvertAsExpandableObject]
        public ServiceEndpoint WebChat { get; set; }

        [Description("ActivitiesStore URI parameters.")]
        public ServiceEndpoint ActivitiesStore { get; set; }

       [Description("WebAgent API Mappings.")]
        public WebAgentAPIMappingsItem[] WebAgentAPIMappings { get; set; }       

        [Description("Messaging API base URI")]
        [ConvertAsExpandableObject]
        public ServiceEndpoint MessagingAPI { get; set; }      

        public StaticURLs() {
            // The query string carries {0} and {1} slots written in string.Format style. Timeout
            // becomes 60 seconds, and the other fields keep the ServiceEndpoint defaults.
            LocalChat = new ServiceEndpoint() { ConnectionURIList = new Uri[] { new Uri("http://evoserver/Evolution/LocalChat/WebChat.aspx?chattype=2&theme=Default&roomid={0}&username={1}") }, Timeout = TimeSpan.FromSeconds(60) };
            // WebChat is the only endpoint here that sets rewriteAddress to true.
            WebChat = new ServiceEndpoint() { ConnectionURIList = new Uri[] { new Uri("http://evoserver/Evolution/WebChat") }, rewriteAddress = true };
            // Lists three URIs on consecutive ports 8090, 8091 and 8092, with the default 1-second
            // Timeout kept.
            ActivitiesStore = new ServiceEndpoint() { ConnectionURIList = new Uri[] { new Uri("http://localhost:8090"), new Uri("http://localhost:8091"), new Uri("http://localhost:8092") } };
            // URLToMatch is a plain string, while both targets are Uri objects. The two entries
            // differ only in the matched host and the public address.
            WebAgentAPIMappings = new WebAgentAPIMappingsItem[]
            {
                new WebAgentAPIMappingsItem() { URLToMatch = "http://localhost", PrivateURL = new Uri("http://localhost"), PublicURL = new Uri("http://localhost") },
                new WebAgentAPIMappingsItem() { URLToMatch = "http://evoserver",  PrivateURL = new Uri("http://localhost"), PublicURL = new Uri("http://evoserver") },
            };
            // The messaging API is given the same 60-second Timeout as LocalChat.
            MessagingAPI = new ServiceEndpoint() { ConnectionURIList = new Uri[] { new Uri("http://localhost:38080/messagingapi") }, Timeout = TimeSpan.FromSeconds(60) };
        }
    }
}
