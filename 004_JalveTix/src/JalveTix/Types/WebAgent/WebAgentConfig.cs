/*
 * Declares web agent client settings. These consist of configuration items, each scoped by worktop
 * and login patterns and holding trace, orchestrator, screen monitor and phone host options, plus
 * named overrides of the whole config. The default instance holds one item whose Puesto and Login
 * are null, and an empty Overrides dictionary.
 */
using JalveTix.Settings;
using JalveTix.Settings.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace JalveTix.Types.WebAgent
{
    /// <summary>
    /// IpRepeater is one "host:port" string rather than separate host and port fields; the
    /// constructor sets Disabled to false and leaves SpyServerParms empty.
    /// </summary>
    public class ScreenMonitorParms
    {

        [Description("If true, disables agent ScreenMonitoring feature")]
        [DefaultValue(false)]
        public bool Disabled { get; set; }

        [Description("Host (from the agent's standpoint) and port of the repeater server")]
        public string IpRepeater { get; set; }

        [Description("Parameters added to repeater's command line. Leave blank unless you know what you're doing!")]
        [DefaultValue("Evoserver:5500")]
        public string SpyServerParms { get; set; }

        public ScreenMonitorParms()
        {
            this.Disabled = false;
            this.IpRepeater = "Evoserver:5500";
            this.SpyServerParms = String.Empty;
        }

    }

    public class OrchestratorParms
    {
        [Description("Orchestrator service URL")]
        [DefaultValue("http://localhost:8085/v1")]
        public string LocalURL { get; set; }

        public OrchestratorParms()
        {
            this.LocalURL = "http://localhost:8085/v1";
        }
    }


    /// <summary>
    /// Has no constructor, so any property not set in an initializer stays null, false or 0. In the
    /// default item NumbersForSessionCall is never set and so is null. The TraceLevel DefaultValue
    /// of 1 is only metadata unless an initializer sets it.
    /// </summary>
    public class WebAgentConfigItem
    {
        [Description("Remarks")]
        public string Remarks { get; set; }

        [Description("Regex specifying worktop where this configuration applies")]
        public string Puesto { get; set; }

        [Description("Regex specifying agent login where this configuration applies")]
        public string Login { get; set; }

        [Description("TraceLevel 0=debug, 1=trace, 2=info, 3=warning, 4=error")]
        [DefaultValue(1)]
        public int TraceLevel { get; set; }

        [Description("Sets if traces are echoed to the javascript console")]
        [DefaultValue(false)]
        public bool UseJSConsole { get; set; }

        [Description("Indicates whether signalR client traces are enabled (true) or disabled (false)")]
        [DefaultValue(false)]
        public bool TraceSignalRHub { get; set; }

        [Description("Orchestrator settings")]
        [ConvertAsExpandableObject]
        public OrchestratorParms Orchestrator { get; set; }


        [Description("ScreenMonitor settings")]
        [ConvertAsExpandableObject]
        public ScreenMonitorParms ScreenMonitor { get; set; }


        [Description("Url for accessing EvoPhoneHost service")]
        public string UrlPhoneHost { get; set; }


        [Description("Forces use SIP Phone via EvoPhoneHost")]
        public bool ForceEvoPhoneHost { get; set; }

        [Description("Numbers available to make a session call in VoiceService mode")]
        public List<string> NumbersForSessionCall { get; set; }
    }

    /// <summary>
    /// Items is an array, so adding an item means replacing the whole array. Overrides maps string
    /// keys to complete WebAgentConfig instances, each of which has its own Items and Overrides in
    /// turn.
    /// </summary>
    [AdvancedEditableConfigurationAttributte]
    public class WebAgentConfig : IOverridable<WebAgentConfig>
    {
        public WebAgentConfigItem[] Items
        {
            get;
            set;
        }

        [EditAsDictionaryStringWebAgentConfig]
        public Dictionary<string, WebAgentConfig> Overrides { get; set; }

        public WebAgentConfig()
        {
            // The nested settings objects are created here, so the default item shares no
            // Orchestrator or ScreenMonitor instance with any other config.
            this.Items = new WebAgentConfigItem[]
            {
              new WebAgentConfigItem(){
                    Remarks= "Default configuration",
                    Puesto = null,
                    Login = null,
                    TraceLevel = 1,
                    TraceSignalRHub = false,
                    UseJSConsole = false,
                    Orchestrator = new OrchestratorParms(),
                    ScreenMonitor = new ScreenMonitorParms(),
                    UrlPhoneHost = "https://localhost:5001",
                    ForceEvoPhoneHost = false

                }

            };

            // Overrides starts as an empty dictionary, unlike ActivitiesInfoConfig, whose
            // constructor leaves it null.
            this.Overrides = new Dictionary<string, WebAgentConfig>();

        }
    }
}
