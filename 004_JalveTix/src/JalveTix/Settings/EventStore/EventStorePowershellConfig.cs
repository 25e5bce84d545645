/*
 * Holds the settings for a PowerShell-based view: its table name, two id filter lists and the base
 * directory for the scripts. PSBaseDir never returns null or an empty string, because its getter
 * falls back to ".".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using JalveTix.Settings.Attributes;

namespace JalveTix.Settings.EventStore {

    [AdvancedEditableConfigurationAttributte]
    public class EventStorePowershellConfig {
        [Description("Transaction closed powershell view table name.")]
        [System.ComponentModel.DefaultValue("ACT_PSView")]
        public string TransactionClosedPSViewTableName { get; set; }
        [Description("Resolution codes to filter.")]
        public List<long> ResolutionCodeFilterList { get; set; }
        [Description("Campaigns to filter.")]
        public List<long> CampaignFilterList { get; set; }

        /// <summary>
        /// The backing field keeps whatever was last assigned, including null or an empty string.
        /// Only the getter substitutes the fallback.
        /// </summary>
        private string _baseDir;
        [Description("Powershell scripts base directory.")]
        [System.ComponentModel.DefaultValue(".")]
        public string PSBaseDir {
            // For example, after PSBaseDir = "" or PSBaseDir = null, reading the property returns
            // "."; after PSBaseDir = "scripts", it returns "scripts".
            get {
                if(!String.IsNullOrEmpty(_baseDir)) {
                    return _baseDir;
                }
                else {
                    return ".";
                }
            }
            set {
                _baseDir = value;
            }
        }

        public EventStorePowershellConfig() {
            TransactionClosedPSViewTableName = "ACT_PSView";
            ResolutionCodeFilterList = new List<long>();
            CampaignFilterList = new List<long>();
            // Sets the same "." that the getter falls back to, so a new instance reads "." whether
            // or not this line runs.
            PSBaseDir = ".";
        }
    }
}
