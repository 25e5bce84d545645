/*
 * Agent-side configuration tree for the dial pad and the phone book. Each nested object is created
 * by its parent's constructor, so the tree is complete after construction.
 * WorktopClassFilter.Policy is meant to hold one of the WorktopClassFilterPolicies strings.
 */
using JalveTix.Settings;
using JalveTix.Settings.Attributes;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace JalveTix.Types.Platform.Settings.Agent
{
  /// <summary>
  /// Lowercase string values for WorktopClassFilter.Policy; the class holds no logic of its own.
  /// </summary>
  public class WorktopClassFilterPolicies
  {
    public const string All = "all";
    public const string None = "none";
    public const string MyClass = "myclass";
    public const string ClassList = "classlist";
  }

  [AdvancedEditableConfigurationAttributte]
  public class AgentConfig
  {
    [ConvertAsExpandableObject()]
    [DescriptionAttribute("DialPad settings")]
    public DialPadConfig DialPad { get; set; }

    [ConvertAsExpandableObject()]
    [DescriptionAttribute("Phone book settings")]
    public PhoneBookConfig PhoneBook { get; set; }

    /// <summary>
    /// DefaultValue attributes only describe defaults, so constructors like this one assign the
    /// real starting values.
    /// </summary>
    public AgentConfig()
    {
      DialPad = new DialPadConfig();
      PhoneBook = new PhoneBookConfig();
    }
  }

  public class DialPadConfig
  {
    [DescriptionAttribute("If enabled call from dialpad set TAC campanign")]
    [DefaultValueAttribute(true)]
    public bool TAC { get; set; }

    public DialPadConfig()
    {
      TAC = true;
    }
  }

  public class PhoneBookConfig
  {
    [DescriptionAttribute("If enabled shows only active worktops.")]
    [DefaultValueAttribute(true)]
    public bool ShowOnlyActiveWorktops { get; set; }

    [ConvertAsExpandableObject()]
    [DescriptionAttribute("Worktop class filter settings")]
    public WorktopClassFilter WorktopClassFilter { get; set; }

    public PhoneBookConfig()
    {
      ShowOnlyActiveWorktops = true;
      WorktopClassFilter = new WorktopClassFilter();
    }
  }

  public class WorktopClassFilter
  {
    private string _policy;

    [DescriptionAttribute("Worktop class filter policy [all, myclass, classlist, none]")]
    [EditAsWorktopPolicy]
    [DefaultValueAttribute(WorktopClassFilterPolicies.MyClass)]
    public string Policy
    {
      get { return _policy; }
      // Accepts any string, including null or a value outside the four policies; nothing here
      // checks it.
      set
      {
        _policy = value;
      }
    }

    /// <summary>
    /// By its description, this comma-separated list matters only under the classlist policy. It
    /// starts as an empty string, not null.
    /// </summary>
    [DescriptionAttribute("List of worktop class identifiers for 'classlist' policy separated by commas")]
    [DefaultValueAttribute("")]
    [Browsable(true)]
    [ReadOnlyAttribute(false)]
    public string WorktopClassList { get; set; }

    public WorktopClassFilter()
    {
      Policy = WorktopClassFilterPolicies.MyClass;
      WorktopClassList = "";
    }
  }
}
