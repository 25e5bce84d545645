using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Evolution.Platform.Services.Orchestrator
{
    #region Extended Container Descriptor
    
    public class MatrixContainerDescriptor
    {
        /// <summary>
        /// Id of the current instance of the Container.
        /// When the container is not loaded it returns an empty GUID
        /// </summary>
        public Guid ContainerId;

        /// <summary>
        /// A user-friendly container name, proposed by the extender
        /// </summary>
        public string ContainerName;

        /// <summary>
        /// Configured configuration_name
        /// </summary>
        public string ConfigName;

        /// <summary>
        /// Folder where the container lives (not a full filename, just the folder)
        /// </summary>
        public string Folder;

        /// <summary>
        /// When an external process is allocated to the container 
        /// the ProcessId matches the Id of this proccess instance (and not the JobId)
        /// Zero indicates there's no external process
        /// </summary>
        public Int64 ProcessId;
        /// <summary>
        /// Array of services, for orchestration containers using a predefined static list
        /// </summary>
        public List <string> Services;

        /// <summary>
        /// Constructor
        /// </summary>
        public MatrixContainerDescriptor()
        {
            // The list starts out empty, never null, so callers can add services without checking
            // first.
            this.Services = new List<string>();
        }
        /// <summary>
        /// Prints only the id and the name; an unloaded container shows the empty GUID.
        /// </summary>
        public override string ToString()
        {
            return string.Format("ContainerId: {0}\r\nContainerName: {1}\r\n",
                           this.ContainerId.ToString(),
                           this.ContainerName);
        }
    }
    #endregion

    #region Module Descriptors

    #region Orchestrator services descriptor (a complete list of services: from file, database or code)
    //Describes a service defined in the configuration file
    public class MatrixServiceDescriptor
    {
        public string ServiceName { get; set; }
        public string AssemblyName { get; set; }
        public Dictionary<string, string> ServiceParameters { get; set; }
        
        /// <summary>
        /// Optional response time override for the operations on the service
        /// </summary>
        public TimeSpan? Timeout { get; set; }

        public MatrixServiceDescriptor() { ServiceParameters = new Dictionary<string, string>(); }

        /// <summary>
        /// Prints "name @ assembly", then each parameter as key=value on its own line, and a
        /// timeout line only when Timeout is set.
        /// </summary>
        public override string ToString()
        {
            StringBuilder output = new StringBuilder();

            output.AppendFormat("{0} @ {1}", ServiceName, AssemblyName);
            output.AppendLine();
            // An empty parameter set prints "args: (none)"; otherwise "args:" is followed by the
            // entries on the lines below.
            output.AppendFormat("    args: {0}", (ServiceParameters.Count() == 0) ? "(none)" : "");
            output.AppendLine();
            // ElementAt on a dictionary walks the entries from the start on each call, so this
            // loop takes quadratic time in the number of parameters.
            for (int s_ix = 0; s_ix < ServiceParameters.Count(); s_ix++)
            {
                string k = ServiceParameters.ElementAt(s_ix).Key;
                string v = ServiceParameters.ElementAt(s_ix).Value;
                output.AppendFormat("      {0}={1}", k, v);
                output.AppendLine();
            }
            if (Timeout != null)
            {
                output.AppendFormat("  timeout:{0}", Timeout.Value);
                output.AppendLine();
            }

            return output.ToString();
        }
    }
    #endregion
    #region Module descriptor
    /// <summary>
    /// Module Descriptor is populated with all info required for an extensibility module
    /// </summary>
    public class MatrixModuleDescriptor
    {
        /// <summary>
        /// A provided name for the module.
        /// </summary>
        public string ModuleName { get; set; }

        /// <summary>
        /// Whether the module is loaded in a new process.
        /// </summary>
        public bool? UseNewProcess { get; set; }

        /// <summary>
        /// AppDomain base location. 
        /// </summary>
        public string CurrentPath { get; set; }

        /// <summary>
        /// How the module is started.
        /// </summary>
        public StartType StartType { get; set; }

        /// <summary>
        /// Log level of the module, when set.
        /// </summary>
        public int? LogLevel { get; set; }

        /// <summary>
        /// Maximum number of log files, when set.
        /// </summary>
        public int? MaxLogNum { get; set; }

        /// <summary>
        /// Size limit of the log files, when set.
        /// </summary>
        public int? LogBytes { get; set; }


        /// <summary>
        /// Configuration file of the AppDomain, when set.
        /// </summary>
        public string AppDomainConfigurationFile { get; set; }

        /// <summary>
        /// Connection to the registry.
        /// </summary>
        public Uri RegistryConnectionString { get; set; }

        /// <summary>
        /// Address of the host where the container is loaded.
        /// </summary>
        public Uri BaseUri { get; set; }

        public Uri MetricsUri { get; set; }
        public String ContainerHostFilename { get; set; }

        /// <summary>
        /// Settings specific to the container host in charge of handling this container service
        /// </summary>
        public IDictionary<string, Object> Settings { get; set; }

        public MatrixServiceDescriptor[] Services { get; set; }

        /// <summary>
        /// Format indexes are out of order on purpose, to match the argument list: {11} is the host
        /// file name, {9} BaseUri, {10} MetricsUri. Adding an argument means renumbering the
        /// placeholders as well.
        /// </summary>
        public override string ToString()
        {
            string module_name = string.IsNullOrEmpty(ModuleName) ? "?" : ModuleName;
            StringBuilder output = new StringBuilder();

            output.AppendFormat("\r\n               Module: [{0}] \r\nContainerHostFilename: {11}\r\n        UseNewProcess: {1}\r\n          CurrentPath: {2}\r\n            StartType: {3}\r\n              BaseUri: {9}, RegistryConnectionString: {7}, MetricsUri: {10}\r\n             LogLevel: {4}, MaxLogNum: {5}, LogBytes: {6}, AppDomainConfigurationFile {8}\r\n",
                module_name,
                (UseNewProcess != null) ? ((UseNewProcess.Value) ? "true" : "false") : "(empty)",
                CurrentPath,
                this.StartType,
                LogLevel,
                MaxLogNum,
                LogBytes,
                (RegistryConnectionString == null) ? "(default)" : RegistryConnectionString.ToString(),
                AppDomainConfigurationFile ?? "(none)",
                (BaseUri == null) ? "(none)" : BaseUri.ToString(),
                (MetricsUri == null) ? "(none)" : MetricsUri.ToString(),
                ContainerHostFilename ?? "(none=evolution.platform.worker.exe)"
                );

            output.AppendLine("Services:");
            // Services is not set up by this class; a descriptor with a null Services array prints
            // no entries.
            foreach (var service in Services ?? new MatrixServiceDescriptor[0])
            {
                // Each service entry ends with its own line break, so none is added here.
                output.AppendFormat("  {0}", service.ToString()); 
            }
            return output.ToString();
        }
    }
    #endregion
    #region Extended container descriptor
    public class ExtendedMatrixContainerDescriptor
    {
        public MatrixModuleDescriptor MatrixModuleDescriptor;
        public bool IsStarted;
        
        /// <summary>
        /// Id of the current instance of the Container.
        /// When the container is not loaded it returns an empty GUID
        /// </summary>
        public Guid ContainerId;

        /// <summary>
        /// Configured configuration_name
        /// </summary>
        public string ConfigName;

        /// <summary>
        /// Folder where the container lives (not a full filename, just the folder)
        /// </summary>
        public string Folder;

        /// <summary>
        /// When an external process is allocated to the container 
        /// the ProcessId matches the Id of this proccess instance (and not the JobId)
        /// Zero indicates there's no external (target) process
        /// </summary>
        public Int64 ProcessId;
        
        /// <summary>
        /// Constructor
        /// </summary>
        public ExtendedMatrixContainerDescriptor()
        {
            this.IsStarted = false;
        }

        /// <summary>
        /// Wraps a module descriptor; the container starts out flagged as not started.
        /// </summary>
        public ExtendedMatrixContainerDescriptor(MatrixModuleDescriptor md)
        {
            this.IsStarted = false;
            this.MatrixModuleDescriptor = md;
        }

        public override string ToString()
        {
            StringBuilder output = new StringBuilder();

            output.AppendFormat("Config: {0} Id: [{1}] Folder: {2} ProcessId: {3}  ", 
                ConfigName, 
                ContainerId, 
                Folder, 
                ProcessId
                );
            output.AppendLine();
            // ToString needs a module descriptor; one built with the parameterless constructor and
            // never given one throws here.
            output.AppendFormat("   ModuleDescriptor: {0}",  this.MatrixModuleDescriptor.ToString());
            return output.ToString();
        }
    }
    #endregion



    #endregion

    #region Shapes
    public class MatrixContainerDetails
    {
        /// <summary>
        /// Id of the container
        /// </summary>
        public String ContainerId;
        /// <summary>
        /// Name of the container
        /// </summary>
        public String ContainerName;

        public MatrixContainerDescriptor MatrixContainerDescriptor;
        public MatrixContainerDetails() { }
    }
    #endregion

    #region Default messages (not-extended)

    public class StartMatrixContainer
    {
        /// <summary>
        /// The full-path where the container was deployed
        /// </summary>
        public string Path;
        /// <summary>
        /// The 'configuration_name' of the container
        /// </summary>
        public string ConfigFileName;

        /// <summary>
        /// This method hides object.ToString instead of overriding it, so a reference typed as
        /// object still prints the type name.
        /// </summary>
        public string ToString()
        {
            return string.Format("StartMatrixContainer Path:{0} ConfigFileName:{1}",
            this.Path, this.ConfigFileName);
        }
    }

    public class SetDeployedContainer
    {
        /// <summary>
        /// Path of the folder containing the files of the container
        /// </summary>
        public string Path { get; set; }
        /// <summary>
        /// Name of a *.json file containing the specific configuration_name
        /// </summary>
        public string Configuration_name { get; set; }

        /// <summary>
        /// Both fields start null; the sender must set the folder and configuration name before
        /// use.
        /// </summary>
        public SetDeployedContainer()
        {
            Path = null;
            Configuration_name = null;
        }

        public SetDeployedContainer(string full_path, string configuration)
        {
            Path = full_path;
            Configuration_name = configuration;
        }

    }

    /// <summary>
    /// Carries no data; the type itself is the request.
    /// </summary>
    public class GetAllContainers
    {
    }

    public class ContainerItem
    {
        /// <summary>
        /// Path of the folder containing the files of the container
        /// </summary>
        public string Path { get; set; }
        /// <summary>
        /// Name of a *.json file containing the specific configuration_name
        /// </summary>
        public string Configuration_name { get; set; }

        public override string ToString()
        {
            // The casts to object force string.Format(string, object, object) to be chosen; the
            // text ends with a newline so items can be joined one per line.
            return string.Format("Container [{0}, {1}]\n", Path, Configuration_name);
        }
    }

    /// <summary>
    /// "Platform.Orchestration|ContainerStarted",
    /// Sent to the caller when a container is started
    /// </summary>
    public class MatrixContainerStarted
    {
        /// <summary>
        /// Id of the started container
        /// </summary>
        public String StartedContainerId;

        /// <summary>
        /// Name of the started container
        /// </summary>
        public String StartedContainerName;

        /// <summary>
        /// Descriptor of the started container
        /// </summary>
        public MatrixContainerDescriptor MatrixContainerDescriptor;

        /// <summary>
        /// Starts as an empty list so a started message never carries null RunningServices.
        /// </summary>
        public List <string> RunningServices = new System.Collections.Generic.List<string>();
    }

    public class CloseMatrixContainer
    {
        /// <summary>
        /// Id of the container to close
        /// </summary>
        public String ContainerId;

        public override string ToString()
        {
            return string.Format("CloseMatrixContainer ContainerId:{0} ",
                            this.ContainerId);
        }
    }

    public class MatrixContainerClosed
    {
        /// <summary>
        /// Message about the close operation
        /// </summary>
        public String Message;

        /// <summary>
        /// Id of the closed container
        /// </summary>
        public String ClosedContainerId;

        /// <summary>
        /// Name of the closed container
        /// </summary>
        public String ClosedContainerName;
    }
    #endregion
}
