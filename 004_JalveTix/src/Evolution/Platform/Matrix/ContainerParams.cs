/*
 * Works out where a container lives, which JSON configuration file it uses, and its logging
 * limits. The constructor turns the container path into a full path with no trailing separator and
 * takes its last folder as the container name. It normalizes the configuration name through
 * NormalizedConfigurationFilename and joins the two into the configuration file path. The
 * containers root comes from GetContainersRootPathOrDefault, which reads an environment variable
 * and otherwise falls back to the common application data folder. All values are set once at
 * construction, and the setters are protected.
 */
using System;
using System.Linq;
using System.IO;

using Evolution.Platform.Core;
using Evolution.Platform.Matrix;
using Evolution.Platform.Core.Parameters;

namespace Evolution.Platform.Matrix
{
    public class ContainerParams : IContainerParams
    {
        private static readonly string evocontainersroot_environment_varname  = "evocontainersroot";
        private static readonly string evocontainers_config_filename_extension = @"json";


        public string ContainerFolderName { get; protected set; }

        public string ContainerFolderFullPath { get; protected set; }

        public string ConfigName { get; protected set; }

        public string ConfigNameWithExtension { get { return string.Format("{0}.{1}", ConfigName, evocontainers_config_filename_extension); } }

        public string ConfigFullFileName { get; protected set; }

        public string ContainersRootPath { get; protected set; }

        public bool NewProcessJobRequired { get; protected set; }

        public int LogTraceLevel { get; protected set; }
        public int LogBytes { get; protected set; }
        public int LogMaxFiles { get; protected set; }

        /// <summary>
        /// Filled by the caller to set the precedence nested in the global log
        /// </summary>
        public string Precedence { get; protected set; }
        #region constructors
        public ContainerParams(string input_container_path, string input_configuration_name, int? logTraceLevel, int? logBytes, int? maxLogNum, string precedence = "")
        {
            // Null log settings fall back to defaults: trace level 1, 10485760 bytes per file (10
            // × 1024 × 1024, that is 10 MiB) and 10 files.
            LogTraceLevel = (logTraceLevel == null) ? 1 : logTraceLevel.Value;
            LogBytes = (logBytes == null) ? 10485760 : logBytes.Value;
            LogMaxFiles = (maxLogNum == null) ? 10 : maxLogNum.Value;

            ContainersRootPath = ContainerParams.GetContainersRootPathOrDefault();

            // Trimming both kinds of separator keeps a trailing separator out of the stored path,
            // so DirectoryInfo.Name yields the last folder and Path.Combine below adds a single
            // separator; for example C:\Evo\Box1\ becomes C:\Evo\Box1, with the name Box1.
            ContainerFolderFullPath = Path.GetFullPath(input_container_path)
                    .TrimEnd(Path.DirectorySeparatorChar)
                    .TrimEnd(Path.AltDirectorySeparatorChar);

            ContainerFolderName = new DirectoryInfo(ContainerFolderFullPath).Name;

            ConfigName = ContainerParams.NormalizedConfigurationFilename(input_configuration_name);

            // The path is rebuilt from the normalized name, so an input of "Sub/That.JSON" gives
            // That.json inside the container folder, whatever the case of the input's extension.
            ConfigFullFileName = Path.Combine(ContainerFolderFullPath, ConfigName + ".json");

            Precedence = precedence;
        }
        public ContainerParams(string input_container_path, string input_configuration_name, bool create_new_process_job, int? logTraceLevel, int? logBytes, int? maxLogNum, string precedence = "")
            : this(input_container_path, input_configuration_name, logTraceLevel, logBytes, maxLogNum, precedence)
        {
            // Runs after the chained constructor has set everything else; the other constructor
            // leaves NewProcessJobRequired false.
            NewProcessJobRequired = create_new_process_job;
        }
        #endregion

        public static string GetContainersRootPathOrDefault()
        {
            // trap if the evocontainersroot is already defined
            string fn = Environment.GetEnvironmentVariable(ContainerParams.evocontainersroot_environment_varname);
            // The variable is used only when it is set and non-empty and names an existing
            // directory; a relative value is first resolved against the current working directory.
            // In every other case the computed default below is returned.
            if (!string.IsNullOrEmpty(fn))
            {
                if (!Path.IsPathRooted(fn))
                {
                    fn = Path.GetFullPath(fn);
                }
                if (Directory.Exists(fn))
                {
                    return fn;
                }
            }

            // calculate
            string commonDocAndSettings = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

            // If the special folder comes back empty, a fixed Windows path is used so that a root
            // is still returned.
            if (string.IsNullOrEmpty(commonDocAndSettings))
            {
                commonDocAndSettings = "C:\\ProgramData";
            }

            return Path.Combine(commonDocAndSettings, "Evolution", "Containers");
        }

        /// <summary>
        /// Keeps only the last path segment and drops a trailing ".json" (any case); the case of the
        /// name is kept, as file names are case-sensitive on some systems. For example
        /// "Sub/That.JSON" gives "That".
        /// </summary>
        public static string NormalizedConfigurationFilename(string configuration_filename)
        {
            // An empty name is rejected the same way as null, with ArgumentNullException.
            if (string.IsNullOrEmpty(configuration_filename))
                throw new ArgumentNullException("configuration-filename");

            configuration_filename = configuration_filename.Replace('/', '\\').Split('\\').Last();        // "this\\that.json" -> filename=that.json 
            if (configuration_filename.EndsWith(".json", StringComparison.OrdinalIgnoreCase))
                configuration_filename = configuration_filename.Substring(0, configuration_filename.Length - ".json".Length);             // "that.json" => "that"
            return configuration_filename;

        }
        public override string ToString()
        {
            // The log settings and Precedence are not included in this text.
            return string.Format("ContainerParams, ContainerFolderName: {0} ContainerFolderFullPath: {1} ConfigName: {2} ConfigFullFileName: {3} ContainersRootPath: {4}, NewProcessJobRequired: {5}",
                this.ContainerFolderName, this.ContainerFolderFullPath, this.ConfigName, this.ConfigFullFileName, this.ContainersRootPath, this.NewProcessJobRequired);
        }
    }
}
