/*
 * Holds the user-interface appearance options: a theme name and two flags, which default to the
 * None theme and false.
 */
using System.ComponentModel;
using JalveTix.Settings.Attributes;
 

namespace JalveTix.Settings.LookAndFeel
{
    /// <summary>
    /// Theme names kept as const strings, which the compiler copies into any code that uses them.
    /// </summary>
    public class LookAndFeelThemes
    {

        public const string None = "";

        public const string Default = "Default";

    }

    [EditableConfigurationAttributte]
    public class LookAndFeelConfig
    {
        [Description("Theme")]
        [DefaultValue("")]

        public string Theme { get; set; }

        [Description("HideAutoDialer")]
        [DefaultValue(false)]
        public bool HideAutoDialer { get; set; }

        [Description("AgentAvailableCalling")]
        [DefaultValue(false)]
        public bool AgentAvailableCalling { get; set; }

        public LookAndFeelConfig()
        {
            // Uses the LookAndFeelThemes.None constant instead of a literal, so this default
            // follows that constant.
            Theme = LookAndFeelThemes.None;
            HideAutoDialer = false;
            AgentAvailableCalling = false;
        }
    }
}
