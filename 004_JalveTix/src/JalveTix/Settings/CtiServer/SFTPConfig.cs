/*
 * Connection settings for an SFTP endpoint. DefaultValue attributes only describe defaults to
 * tools, so the constructor sets the host, port 22 and user itself. The password is marked as
 * password text for masking in property editors and has no declared default.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace JalveTix.Settings.CtiServer
{
    public class SFTPConfig
    {
        [Description("SFTP host.")]
        [DefaultValue("scm")]
        public String Host { get; set; }

        [Description("SFTP port.")]
        [DefaultValue(22)]
        public Int32 Port { get; set; }

        [Description("SFTP user.")]
        [DefaultValue("evolution")]
        public String User { get; set; }

        [Description("SFTP password.")]
        [PasswordPropertyText(true)]
        public String Password { get; set; }

        public SFTPConfig()
        {
            Host = "scm";
            Port = 22;
            User = "evolution";
            Password = "<SFTP_PASSWORD>";
        }
    }
}
