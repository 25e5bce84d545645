/*
 * Settings for the manager, split into shared values and analytics values. Several text fields are
 * marked with PasswordPropertyText so editors mask them.
 */
using JalveTix.Settings.Attributes;
using System.ComponentModel;

namespace JalveTix.Settings {

    [EditableConfigurationAttributte]
    public class Manager {

        [Description("Shared Settings.")]
        [ConvertAsExpandableObject]
        public SharedSettings Shared {
            get; set;
        }

        [Description("Analytics Settings.")]
        [ConvertAsExpandableObject]
        public AnalyticsSettings Analytics {
            get; set;
        }
    }


    public class SharedSettings {
        [Description("APIGateway Token")]
        [DefaultValue("")]
        [PasswordPropertyText(true)]
        public string APIGatewayToken {
            get; set;
        }
    }

    /// <summary>
    /// Has no constructor, so the DefaultValue attributes are only metadata. On a new instance,
    /// Login and the token are null and DaysToImportFromHistoricalData is 0.
    /// </summary>
    public class AnalyticsSettings {
        [Description("Manager User")]
        [DefaultValue("NCADMIN")]
        public string Login {
            get; set;
        }

        [Description("Manager Password")]
        [DefaultValue("")]
        [PasswordPropertyText(true)]
        public string Password {
            get; set;
        }

        [Description("APIGateway Token")]
        [DefaultValue("")]
        [PasswordPropertyText(true)]
        public string APIGatewayToken {
            get; set;
        }

        [Description("Days to import from historical data")]
        [DefaultValue("60")]
        public int DaysToImportFromHistoricalData {
            get; set;
        }
    }
}
