/*
 * Holds an import template's settings: the campaign time range in UTC, max attempts and time
 * window, phone number rules and length limits, a prefix, and how time zones are assigned. It also
 * holds mappings from CSV columns to locator and customer fields. The helper classes below are the
 * option and mapping shapes that TemplateDefinition references.
 */
using System;
using System.Collections.Generic;

namespace JalveTix.Types.DTO
{
    public class TemplateDefinition
    {
        public DateTime CampaignStartTimeUTC { get; set; }
        public DateTime CampaignEndTimeUTC { get; set; }
        public int CampaignMaxAttempts { get; set; }
        public int CampaignTimeWindowFrom { get; set; }
        public int CampaignTimeWindowTo { get; set; }
        public PhoneNumberRule PhoneNumberRule { get; set; }
        public PhoneNumberFilterSelector PhoneNumberFilterSelector { get; set; }
        public int PhoneMinLength { get; set; }
        public int PhoneMaxLength { get; set; }
        public int PhonePrefix { get; set; }
        public ETZAssignOption TZAssignOption { get; set;}
        public TimeZoneConstOption TimeZoneConstOption { get; set; }
        public UseColumnFromFileOption UseColumnFromFileOption { get; set; }
        public List<CustomerDataMap> CustomerDataMap { get; set; }
        public List<LocatorMap> CsvToLocatorsFieldNameMap { get; set; }
        public IDictionary<string, string> CsvToCustomerFieldNameMap { get; set; }

        /// <summary>
        /// Only the three collections are created here, so they are empty but not null.
        /// PhoneNumberRule, PhoneNumberFilterSelector, TimeZoneConstOption and
        /// UseColumnFromFileOption stay null until set.
        /// </summary>
        public TemplateDefinition()
        {
            CsvToLocatorsFieldNameMap = new List<LocatorMap>();
            CustomerDataMap = new List<CustomerDataMap>();
            CsvToCustomerFieldNameMap = new Dictionary<string, string>();
        }
    }

    /// <summary>
    /// One locator mapping: three key strings naming the locator, type and remarks sources.
    /// </summary>
    public class LocatorMap
    {
        public string LocatorKey { get; set; }
        public string IdTipoKey { get; set; }
        public string RemarksKey { get; set; }

    }

    /// <summary>
    /// Names one customer data field.
    /// </summary>
    public class CustomerDataMap
    {
        public string FieldName { get; set; }
    }

    /// <summary>
    /// Holds one time zone id for the constant time zone option.
    /// </summary>
    public class TimeZoneConstOption
    {
        public long TZSelectedTZId { get; set; }
    }

    /// <summary>
    /// Settings for taking the time zone from a file column: the time range name, field name and
    /// map code, plus what to do on unmatched values and the constant time zone used for them.
    /// </summary>
    public class UseColumnFromFileOption
    {
        public string TZSelectedTimeRangeName { get; set; }
        public string TZSelectedFieldName { get; set; }
        public string TZSelectedMapCode { get; set; }
        public ETZUnmatchedOption TZUnmatchedOption { get; set; }
        public TZUnmatchedAssignConstOption TZUnmatchedAssignConstOption { get; set; }
    }

    /// <summary>
    /// Holds the time zone id used for unmatched values.
    /// </summary>
    public class TZUnmatchedAssignConstOption
    {
        public long TZUnmatchedTZId { get; set; }
    }
}
