/*
 * Tuning values for an importer service: job and request concurrency, timeouts, row limits,
 * cleanup period and batch size, plus a nested Features object for customer-import behavior. The
 * constructor gives each property the same value as its DefaultValue attribute, because that
 * attribute alone initializes nothing.
 */
using JalveTix.Settings;
using JalveTix.Settings.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel;


namespace JalveTix.Types.Platform.Settings
{
  [AdvancedEditableConfigurationAttributte]
  public class ImporterServiceConfig
  {
    #region public properties..
    [ConvertAsExpandableObject()]
    [DescriptionAttribute("Importer service configuration parameters.")]
    public ImporterServiceConfigFeatures Features { get; set; }
    [DescriptionAttribute("Max concurrent jobs.")]
    [DefaultValueAttribute(5)]
    public int MaxConcurrentJobs { get; set; }

    /// <summary>
    /// Five minutes. This property has no Description attribute, so editors show only its name.
    /// </summary>
    [DefaultValueAttribute(typeof(TimeSpan), "00:05:00")]
    public TimeSpan JobStartTimeout { get; set; }
    [DefaultValueAttribute(10)]
    public int MaxConcurrentRequests { get; set; }
    /// <summary>
    /// The limits are plain ints with no range checks; zero or negative values are stored as given.
    /// </summary>
    [DefaultValueAttribute(50000)]
    public int MaxEventStoreRows { get; set; }
    [DefaultValueAttribute(typeof(TimeSpan), "00:05:00")]
    public TimeSpan CleanUpPeriod { get; set; }
    [DefaultValue(false)]
    public bool PreserveAgentScheduledTime { get; set; }
    [DefaultValue(1000)]
    public int DbMaxRows { get; set; }
    [DefaultValue(20)]
    public int BatchSize { get; set; }
    #endregion

    /// <summary>
    /// The resulting defaults are 5 jobs, 10 requests, 50000 event-store rows, 1000 DB rows,
    /// batches of 20, and five-minute timeout and cleanup periods.
    /// </summary>
    public ImporterServiceConfig()
    {
      Features = new ImporterServiceConfigFeatures();
      MaxConcurrentJobs = 5;
      JobStartTimeout = TimeSpan.FromMinutes(5);
      MaxConcurrentRequests = 10;
      MaxEventStoreRows = 50000;
      CleanUpPeriod = TimeSpan.FromMinutes(5);
      PreserveAgentScheduledTime = false;
      DbMaxRows = 1000;
      BatchSize = 20;
    }
  }

  public class ImporterServiceConfigFeatures
  {
    /// <summary>
    /// Starts empty, so by default no customer states are reset when a customer already exists.
    /// </summary>
    [DescriptionAttribute("State list to reset if customer already exists.")]
    public List<int> StateListToResetIfCustomerAlreadyExists { get; set; }
    [DescriptionAttribute("Inserts the customer additional data even if the value is not set in the csv file.")]
    [DefaultValue(false)]
    public bool InsertEmptyCustomerAdditionalData { get; set; }
    public ImporterServiceConfigFeatures()
    {
      StateListToResetIfCustomerAlreadyExists = new List<int>();
      InsertEmptyCustomerAdditionalData = false;
    }
  }
}
