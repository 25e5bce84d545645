/*
 * Logging settings, per-source log settings, the diagnostic area names, and a Diagnostics wrapper
 * that holds one LoggerConfig.
 */
using JalveTix.Settings.Attributes;
using System.Collections.Generic;
using System.ComponentModel;


namespace JalveTix.Settings {
    public class LoggerConfig : IOverridable<LoggerConfig> {
        /// <summary>
        /// Stored as an int so the settings editor sees a number; the constructor fills it from the
        /// LogLevels enum.
        /// </summary>
        [Description("Logger level. 0=debug, 1=trace, 2=info, 3=warning, 4=error.")]
        [DefaultValue(1)]
        public int LogLevel {
            get; set;
        }

        [Description("Logger bytes per file.")]
        [DefaultValue(10000000)]
        public int LogBytes {
            get; set;
        }

        [Description("Maximun number of logger files.")]
        [DefaultValue(10)]
        public int MaxLogNum {
            get; set;
        }

        [Description("Write to file. True / False.")]
        [DefaultValue(true)]
        public bool WriteToFile {
            get; set;
        }

        [Description("Logs file path.")]
        public string LogsPath {
            get; set;
        }

        [Description("Write buffer size.")]
        [DefaultValue(60000)]
        public int LogBufferSize {
            get; set;
        }

        [Description("Write to file asynchronously. True / False")]
        [DefaultValue(true)]
        public bool LogAsync {
            get; set;
        }

        [EditAsDictionaryStringLoggerConfig]
        public Dictionary<string, LoggerConfig> Overrides {
            get; set;
        }

        public SourceConfig[] Sources {
            get; set;
        }

        public LoggerConfig() {

            // DefaultValue(1) and the "1=trace" in the description agree with this only while
            // LogLevels.trace has the value 1.
            this.LogLevel = (int)LogLevels.trace;
            this.LogBytes = 10000000;
            this.MaxLogNum = 10;
            this.WriteToFile = true;
            // No default log path is set here; the value stays null until configured.
            this.LogsPath = null;
            this.LogBufferSize = 60000;
            this.LogAsync = true;
            this.Overrides = new Dictionary<string, LoggerConfig>();

            // Builds an empty list and converts it to an array, so Sources starts as an empty
            // array, not null.
            this.Sources = new List<SourceConfig> {
            }.ToArray();
        }
    }


    /// <summary>
    /// Fixed names for the areas that diagnostics are grouped by.
    /// </summary>
    public static class DiagnosticsAreaNames {
        public static readonly string Http = "http";
        public static readonly string SQL = "sql";
        public static readonly string LoadBalancer = "load_balancer";
        public static readonly string Registry = "registry";
        public static readonly string AuthenticationAndAuthorization = "auth";
        public static readonly string XML = "xml";
        public static readonly string Telemetry = "telemetry";
    }

    public class SourceConfig {
        public string Name {
            get; set;
        }

        public bool IsEnabled {
            get; set;
        }

        public int LogLevel {
            get; set;
        }

        public string Filters {
            get; set;
        }

        /// <summary>
        /// A source with no name given is called "default", is enabled, logs at info level and has
        /// an empty filter.
        /// </summary>
        public SourceConfig() {
            this.Name = "default";
            this.IsEnabled = true;
            this.LogLevel = (int)LogLevels.info;
            this.Filters = "";
        }

        /// <summary>
        /// Runs the parameterless constructor first, so every default is set before the name is
        /// replaced.
        /// </summary>
        public SourceConfig(string name) : this() {
            this.Name = name;
        }
    }


    [EditableConfigurationAttributte]
    public class Diagnostics {

        [Description("Logger parameters.")]
        [Settings.Attributes.ConvertAsExpandableObject]
        public LoggerConfig LoggerConfig {
            get; set;
        }

        public Diagnostics() {

            // Creates the nested config so LoggerConfig is not null on a new instance.
            this.LoggerConfig = new LoggerConfig();
        }
    }
}
