/*
 * Connection settings for an AMI endpoint. The constructor assigns the same values that the
 * DefaultValue attributes declare, because those attributes only describe a default for tools and
 * do not set the property. The secret has no DefaultValue and is marked as password text so that
 * property editors mask it.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;


namespace JalveTix.Settings.CtiServer
{
    public class AMIConfig
    {
        [Description("AMI host.")]
        [DefaultValue("scm")]
        public String Host { get; set; }

        [Description("AMI port.")]
        [DefaultValue(5038)]
        public Int32 Port { get; set; }

        [Description("AMI user.")]
        [DefaultValue("evolution")]
        public String User { get; set; }

        [Description("AMI secret.")]
        [PasswordPropertyText(true)]
        public String Secret { get; set; }

        [Description("AMI connection timeout.")]
        [DefaultValue(30)]
        public Int32 CommTimeout { get; set; }

        public AMIConfig()
        {
            Host = "scm";
            Port = 5038;
            User = "evolution";
            Secret = "<AMI_SECRET>";
            CommTimeout = 30;
        }
    }
}
