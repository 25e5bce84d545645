/*
 * Configuration for service endpoints listed by hand: a list of entries plus string-keyed
 * overrides of the whole set. Each entry mirrors a discovered service instance, except that its
 * check interval always has a value instead of being optional.
 */
using JalveTix.Settings;
using JalveTix.Settings.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace JalveTix.Types.Platform.Settings.Services
{
  /// <summary>
  /// Represents a manual service instance (used when no discovery services are available)
  /// </summary>
  public class ManualServiceInstance
  {
    /// <summary>
    /// Nothing here checks that ids are unique across the list.
    /// </summary>
    [Description("ServiceID must be unique or null or blank!")]
    public string ServiceID { get; set; }
    [Description("Service name")]
    public string ServiceName { get; set; }
    [Description("Service Url")]
    public Uri ServiceAddress { get; set; }
    [Description("Service Tags")]
    public IList<string> ServiceTags { get; set; }
    /// <summary>
    /// Not nullable, so every manual entry has an interval; the constructor's 60 seconds equals the
    /// 00:01:00 default.
    /// </summary>
    [Description("Check interval. Default=1 minute")]
    [DefaultValue(typeof(TimeSpan), "00:01:00")]
    public TimeSpan CheckInterval { get; set; }

    /// <summary>
    /// ServiceName stays null. Only the address, tags and interval get usable defaults, and the
    /// address points at the local host.
    /// </summary>
    public ManualServiceInstance()
    {
      ServiceAddress = new Uri("http://localhost");
      ServiceID = null;
      ServiceTags = new List<string>();
      CheckInterval = TimeSpan.FromSeconds(60);
    }
  }
    
  [AdvancedEditableConfigurationAttributte]
  public class ManualServiceInstances : IOverridable<ManualServiceInstances>
  {
    public List<ManualServiceInstance> ManualServiceInstanceList { get; set; }
    [Description("ManualServiceInstances configuration overrides.")]
    [EditAsDictionaryStringManualServiceInstances()]
    public Dictionary<string, ManualServiceInstances> Overrides
    { get; set; }

    /// <summary>
    /// Both collections start empty, so an unconfigured instance lists no services and no
    /// overrides.
    /// </summary>
    public ManualServiceInstances()
    {
      ManualServiceInstanceList = new List<ManualServiceInstance>();
      Overrides = new Dictionary<string, ManualServiceInstances>();
    }
  }
}
