/*
 * Represents one registered service endpoint with an id, name, address, tags and an optional
 * health-check interval, and formats it as indented multi-line text. Both copying constructors
 * build a fresh tag list, so later edits to the source list do not reach this instance.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Text;

namespace JalveTix.Types.Platform.ServiceDiscovery
{

  public class ServiceInstance
  {
    public string ServiceID { get; set; }
    public string ServiceName { get; set; }
    public Uri ServiceAddress { get; set; }
    public IList<string> ServiceTags { get; set; }
    public TimeSpan? CheckInterval { get; set; }

    /// <summary>
    /// Every property starts null except ServiceTags, which gets an empty list so that ToString can
    /// loop over it.
    /// </summary>
    public ServiceInstance()
    {
      this.ServiceID = null;
      this.ServiceName = null;
      this.ServiceAddress = null;
      this.ServiceTags = new List<string>();
      this.CheckInterval = null;
    }

    /// <summary>
    /// Copy constructor
    /// </summary>
    /// <param name="other"></param>
    public ServiceInstance(ServiceInstance other)
    {
      this.ServiceID = other.ServiceID;
      this.ServiceName = other.ServiceName;
      this.ServiceAddress = other.ServiceAddress;
      // Throws if other is null or its ServiceTags is null. The Uri is shared by reference, while
      // the tag list is copied.
      this.ServiceTags = new List<string>(other.ServiceTags);
      this.CheckInterval = other.CheckInterval;
    }

    public ServiceInstance(string serviceId, string serviceName, Uri address, IList<string> tags, TimeSpan? check_interval)
    {
      this.ServiceID = serviceId;
      this.ServiceName = serviceName;
      this.ServiceAddress = address;
      // If tags is null, the List constructor throws ArgumentNullException.
      this.ServiceTags = new List<string>(tags);
      this.CheckInterval = check_interval;
    }

    /// <summary>
    /// Example: name "orders", id "o1", a 30-second interval and tag "v2" give a header line, then
    /// "  check interval: 00:00:30" and "  v2". If ServiceTags is later set to null, the loop
    /// throws.
    /// </summary>
    public override string ToString()
    {
      StringBuilder sb = new StringBuilder();

      sb.AppendFormat("{0} -> {1} [{2}] ", this.ServiceName, this.ServiceAddress, this.ServiceID);
      sb.AppendLine();

      if (this.CheckInterval.HasValue)
      {
        sb.AppendFormat("  check interval: {0}", this.CheckInterval.Value);
        sb.AppendLine();
      }

      foreach (string tag in this.ServiceTags)
      {
        sb.AppendFormat("  {0}", tag);
        sb.AppendLine();
      }

      return sb.ToString();
    }
  }
}
