/*
 * Serializable descriptors for services and containers, each with a multi-line ToString for
 * display. MatrixServiceDescriptor pairs a service name with an assembly name and carries string
 * parameters and an optional timeout. ExtendedMatrixContainerDescriptor wraps a
 * MatrixModuleDescriptor with a container id, config name, folder, process id and a started flag,
 * which both of its constructors set to false.
 */
namespace JalveTix.Types.Platform.Matrix
{
    using System;
    using System.Linq;
    using System.Text;
    using global::Evolution.Platform.Matrix;
    using System.Collections.Generic;

    [Serializable]
    public class MatrixServiceDescriptor
    {
        public string ServiceName { get; set; }
        public string AssemblyName { get; set; }
        public Dictionary<string, string> ServiceParameters { get; set; }
        public TimeSpan? Timeout { get; set; }

        public MatrixServiceDescriptor()
        {
            // Starts with an empty dictionary so that ToString can count and enumerate the
            // parameters without a null check.
            this.ServiceParameters = new Dictionary<string,string>();
        }

        /// <summary>
        /// Writes "name @ assembly", then an args line, then one indented key=value line per
        /// parameter, then a timeout line only when Timeout has a value. With no parameters and no
        /// timeout, ServiceName S and AssemblyName A give two lines: "S @ A" and "    args:
        /// (none)".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0} @ {1}",this.ServiceName,this.AssemblyName);
            sb.AppendLine();
            sb.AppendFormat("    args: {0}", (this.ServiceParameters.Count() == 0) ? "(none)" : "");
            sb.AppendLine();
            for (int i = 0; i < this.ServiceParameters.Count(); i++)
            {
                var key = this.ServiceParameters.ElementAt(i).Key;
                var value = this.ServiceParameters.ElementAt(i).Value;

                sb.AppendFormat("      {0}={1}", key, value);
                sb.AppendLine();
            }
            if (this.Timeout.HasValue == true)
            {
                sb.AppendFormat("  timeout:{0}",this.Timeout.Value);
                sb.AppendLine();
            }
            return sb.ToString();
        }
    }

    [Serializable]
    public class ExtendedMatrixContainerDescriptor 
    {
        public MatrixModuleDescriptor MatrixModuleDescriptor;
        public bool IsStarted;
        public Guid ContainerId;
        public string ConfigName;
        public string Folder;
        public long ProcessId;

        public ExtendedMatrixContainerDescriptor()
        {
            this.IsStarted = false;
        }

        public ExtendedMatrixContainerDescriptor(MatrixModuleDescriptor md)
        {
            this.IsStarted=false;
            this.MatrixModuleDescriptor = md;
        }
        
        /// <summary>
        /// Requires MatrixModuleDescriptor to be set: the parameterless constructor leaves it null,
        /// and this method calls its ToString without a check.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(
                "Config: {0} Id: [{1}] Folder: {2} ProcessId: {3}  ",
                this.ConfigName,
                this.ContainerId,
                this.Folder,
                this.ProcessId
                );
            sb.AppendLine();
            sb.AppendFormat("   ModuleDescriptor: {0}", this.MatrixModuleDescriptor.ToString());
            return sb.ToString();
        }
    }
}
