/*
 * Holds the telephony-server settings as a tree of plain property objects. CtiServer owns an
 * Asterisk settings object and an SFTP settings object, and the Asterisk object in turn owns an
 * AMI settings object. Each constructor creates its children, so a new root is fully built.
 */
using JalveTix.Settings.Attributes;
using System.ComponentModel;

namespace JalveTix.Settings.CtiServer {
    [EditableConfigurationAttributte]
    public class CtiServer{

        [Description("Asterisk parameters.")]
        [ConvertAsExpandableObject]
        public AsteriskConfig Asterisk { get; set; }

        [Description("SFTP connection parameters.")]
        [ConvertAsExpandableObject]
        public SFTPConfig SFTP { get; set; }

        /// <summary>
        /// Creates both nested objects at construction, so reading Asterisk or SFTP on a new
        /// instance yields an object rather than null.
        /// </summary>
        public CtiServer() {
            Asterisk = new AsteriskConfig();
            SFTP = new SFTPConfig();
        }
    }

    public class AsteriskConfig {
        [Description("Dialplan context for outgoing calls.")]
        [DefaultValue("from-internal")]
        public string OutgoingContext { get; set; }

        [Description("Dialplan context for agent calls.")]
        [DefaultValue("from-internal")]
        public string AgentContext { get; set; }

        [Description("Asterisk sounds path.")]
        [DefaultValue("/var/lib/asterisk/sounds")]
        public string AstSoundsPath { get; set; }

        [Description("Asterisk group.")]
        [DefaultValue("asterisk")]
        public string AstGroup { get; set; }

        [Description("Asterisk music on hold path.")]
        [DefaultValue("/etc/asterisk")]
        public string MohPath { get; set; }

        [Description("AMI connection parameters.")]
        [ConvertAsExpandableObject]
        public AMIConfig AMI { get; set; }

        /// <summary>
        /// These assignments are what actually give a new instance its values, because DefaultValue
        /// attributes only describe a default. Keep each string here equal to its attribute above
        /// when changing either one.
        /// </summary>
        public AsteriskConfig() {
            OutgoingContext = "from-internal";
            AgentContext = "from-internal";
            AstSoundsPath = @"/var/lib/asterisk/sounds";
            AstGroup = "asterisk";
            MohPath = @"/etc/asterisk";
            AMI = new AMIConfig();
        }
    }
}
