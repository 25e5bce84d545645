/*
 * Data holders for the platform's module and container layout. A module descriptor carries start,
 * logging and endpoint settings plus its service descriptors. A container descriptor names a host
 * process, its folder and the services it holds. A group item counts instances of one service.
 * Both descriptor classes are Serializable and override ToString to give diagnostic text.
 */
using JalveTix.Types.Platform.ServiceDiscovery;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;


namespace JalveTix.Types.Platform.Matrix
{
  /// <summary>
  /// Plain public fields with no constructor, so ListServicesInside stays null until a caller
  /// assigns it. Nothing here keeps Instances equal to the list's count.
  /// </summary>
  public class GroupServiceItem
  {
    public string ServiceName;
    public int Instances;
    public List<ServiceInstance> ListServicesInside;
  }

  [Serializable]
  public class MatrixModuleDescriptor
  {
    public string ModuleName { get; set; }
    public bool? UseNewProcess { get; set; }
    public string CurrentPath { get; set; }
    public StartType StartType { get; set; }
    public int? LogLevel { get; set; }
    public int? MaxLogNum { get; set; }
    public int? LogBytes { get; set; }
    public string AppDomainConfigurationFile { get; set; }
    public Uri RegistryConnectionString { get; set; }
    public Uri BaseUri { get; set; }
    public Uri MetricsUri { get; set; }
    public string ContainerHostFilename { get; set; }
    public IDictionary<string, object> Settings { get; set; }
    public MatrixServiceDescriptor[] Services { get; set; }

    /// <summary>
    /// Builds a block that starts with a line break, has one labeled line per setting, then a
    /// Services header and the text of each service. Missing strings and URIs get placeholders such
    /// as (none) or (default).
    /// </summary>
    public override string ToString()
    {
      string moduleName = string.IsNullOrEmpty(this.ModuleName) ? "?" : this.ModuleName;
      // The nullable bool prints as lowercase true or false, or as (empty) when unset, instead of
      // the default True/False text.
      string useNewProcess = this.UseNewProcess.HasValue ? (this.UseNewProcess.Value ? "true" : "false") : "(empty)";
      string registry = this.RegistryConnectionString == null ? "(default)" : this.RegistryConnectionString.ToString();
      string baseUri = this.BaseUri == null ? "(none)" : this.BaseUri.ToString();
      string metricsUri = this.MetricsUri == null ? "(none)" : this.MetricsUri.ToString();
      string configFile = this.AppDomainConfigurationFile ?? "(none)";
      string hostFilename = this.ContainerHostFilename ?? "(none=evolution.platform.worker.exe)";

      StringBuilder sb = new StringBuilder();

      sb.Append("\r\n");
      sb.AppendFormat("               Module: [{0}] \r\n", moduleName);
      sb.AppendFormat("ContainerHostFilename: {0}\r\n", hostFilename);
      sb.AppendFormat("        UseNewProcess: {0}\r\n", useNewProcess);
      sb.AppendFormat("          CurrentPath: {0}\r\n", this.CurrentPath);
      sb.AppendFormat("            StartType: {0}\r\n", this.StartType);
      sb.AppendFormat("              BaseUri: {0}, RegistryConnectionString: {1}, MetricsUri: {2}\r\n", baseUri, registry, metricsUri);
      // The nullable log numbers get no placeholder; AppendFormat writes an unset one as an empty
      // string, e.g. "LogLevel: , MaxLogNum: 5".
      sb.AppendFormat("             LogLevel: {0}, MaxLogNum: {1}, LogBytes: {2}, AppDomainConfigurationFile {3}\r\n", this.LogLevel, this.MaxLogNum, this.LogBytes, configFile);
      sb.AppendLine("Services:");

      // A null Services array only skips the loop, leaving the header with nothing under it. Each
      // service is indented by two spaces, and no separator is added here.
      if (this.Services != null)
      {
        foreach (MatrixServiceDescriptor service in this.Services)
        {
          sb.AppendFormat("  {0}", service.ToString());
        }
      }

      return sb.ToString();
    }
  }

  [Serializable]
  public class MatrixContainerDescriptor
  {
    public Guid ContainerId;
    public string ContainerName;
    public string ConfigName;
    public string Folder;
    public long ProcessId;
    public List<string> Services;

    /// <summary>
    /// Starts Services empty so callers can add names without a null check.
    /// </summary>
    public MatrixContainerDescriptor()
    {
      this.Services = new List<string>();
    }

    /// <summary>
    /// Includes only the id and the name; folder, process id and services are left out.
    /// </summary>
    public override string ToString()
    {
      return string.Format("ContainerId: {0}\r\nContainerName: {1}\r\n", this.ContainerId.ToString(), this.ContainerName);
    }
  }
}
