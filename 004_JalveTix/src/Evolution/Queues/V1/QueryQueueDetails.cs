/*
 * Defines the DTOs for querying and updating campaign queues: requests by campaign or by service,
 * a per-campaign queue summary (QueueInfo), per-item details with skills and banned agents, and
 * item update messages. MapperExtensions.ToQueueStatus condenses a QueryQueueDetailsResponse into
 * the OnlineQueueStatus used by the online service status API. It reads the item list for the
 * queue length and the oldest wait, and reads QueueInfo for the agent counts and expected wait.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalveTix.Types.Admin.DTO;

namespace Evolution.Queues.V1
{
  public class QueryQueueRequestDTO
  {
    public Int64 CampaignId { get; set; }
  }

  public class QueryQueueDetailsRequestDTO
  {
    public Int64 CampaignId { get; set; }
    public String Filters { get; set; }
    /// <summary>
    /// Nullable, so a request can leave the starting row unset.
    /// </summary>
    public long? StartRow { get; set; }

    public QueryQueueDetailsRequestDTO()
    {
    }
  }
  public class QueryQueueDetailsByServiceRequestDTO
  {
    public long ServiceId { get; set; }
    /// <summary>
    /// CampaignList is not initialised by the constructor and stays null until assigned.
    /// </summary>
    public List<CampaignL> CampaignList { get; set; }
    public string Filters { get; set; }
    public long? StartRow { get; set; }

    public QueryQueueDetailsByServiceRequestDTO()
    {
    }
  }

  public class QueueInfoResponse
  {
    public QueueInfo QueueInfo { get; set; }

    public QueueInfoResponse()
    {
    }
  }

  public class QueueItemInfo
  {
    public long PosNum { get; set; }
    public long InteractionId { get; set; }
    public long CustomerId { get; set; }
    public long ContactId { get; set; }
    public Int64 DocumentId { get; set; }
    public string CallId { get; set; }
    public string From { get; set; }
    public string To { get; set; }
    public string Channel { get; set; }
    public string Subject { get; set; }
    public Int32 Priority { get; set; }
    public Int64 AssignedAgentId { get; set; }
    public DateTime EnteredInQueueUtcTime { get; set; }
    public Int32 StartingQueuePosition { get; set; }
    public Int64 QueuedSeconds { get; set; }
    public Int64 DBRSeconds { get; set; }
    public bool IsDialerCall { get; set; }
    public Int32 AWT { get; set; }
    public Int32 HandicapDelaySeconds { get; set; }
    public Int32 EWT { get; set; }
    public int Level { get; set; }
    public int Status { get; set; }
    public SkillSet SkillSet { get; set; }
    public List<BannedAgent> BannedAgents { get; set; }

    /// <summary>
    /// Creates an empty skill set and an empty banned-agent list so that new items have no null
    /// collections.
    /// </summary>
    public QueueItemInfo()
    {
      SkillSet = new SkillSet();
      BannedAgents = new List<BannedAgent>();
    }
  }
  public class QueueInfo
  {
    public Int64 CampaignId { get; set; }
    public DateTime CurrentUtcTime { get; set; }
    public Int32 QueuedElementsCount { get; set; }
    public Int32 LoggedInAgentsCount { get; set; }
    public Int32 AvailableAgentsCount { get; set; }
    public Int32 IdleAgentsCount { get; set; }
    /// <summary>
    /// Kept as a string; ToQueueStatus parses it with TimeSpan.Parse and falls back to zero when
    /// parsing fails.
    /// </summary>
    public String ExpectedWaitingTime { get; set; }
    public Boolean IsClosed { get; set; }
    public Int32 DialerCallsCount { get; set; }
    public decimal AverageProgressRate { get; set; }
  }

  public class Skill
  {
    public long Id { get; set; }
    public string Name { get; set; }
    public int Value { get; set; }
  }
  public class SkillSet
  {
    public long CampaignId { get; set; }
    public List<Skill> Skills { get; set; }

    public SkillSet()
    {
      this.Skills = new List<Skill>();
    }
  }
  public class BannedAgent
  {
    public long AgentId { get; set; }
      
    public DateTime BannedUntilUtcTime { get; set; }
  }

  public class QueryQueueDetailsResponse
  {
    public QueueInfo QueueInfo { get; set; }
    public List<QueueItemInfo> Items { get; set; }

    /// <summary>
    /// Items starts empty, while QueueInfo stays null until set; ToQueueStatus dereferences
    /// QueueInfo without a check.
    /// </summary>
    public QueryQueueDetailsResponse()
    {
      this.Items = new List<QueueItemInfo>();
    }
  }

  public class QueryQueueDetailsByServiceResponse
  {
    public List<QueryQueueDetailsResponse> CampaignQueues { get; set; }

    public QueryQueueDetailsByServiceResponse()
    {
      this.CampaignQueues = new List<QueryQueueDetailsResponse>();
    }
  }

  public class UpdateQueueItemResponse
  {
    public QueueItemInfo QueueItemInfo { get; set; }

    public UpdateQueueItemResponse()
    {
      // Creates the nested item eagerly, so QueueItemInfo is not null after construction.
      this.QueueItemInfo = new QueueItemInfo();
    }
  }

  public class UpdateQueueItemRequest
  {
    public long InteractionId { get; set; }
    public Int64 CampaignId { get; set; }
    /// <summary>
    /// Each nullable field can be left unset independently of the others.
    /// </summary>
    public Nullable<int> Priority { get; set; }
    public Nullable<int> HandicapSeconds { get; set; }
    public Nullable<long> AssignedAgentId { get; set; }
    public List<QueueSkill> QueueSkillSet { get; set; }
  }

  public static class MapperExtensions
  {
    public static OnlineQueueStatus ToQueueStatus(this QueryQueueDetailsResponse me)
    {
      // An exception while counting, such as a null Items list, leaves the length at 0 instead of
      // propagating.
      int queue_lenght = 0;
      try { queue_lenght = me.Items.Count(); }
      catch (Exception) { }

      // Reads QueuedSeconds from the first item as the worst case; for example, a head item queued
      // 90 s gives MaxWaitingTime 90, and an empty queue gives 0.
      TimeSpan worstCaseWaitingTime = queue_lenght == 0 ? TimeSpan.FromSeconds(0) : TimeSpan.FromSeconds(me.Items[0].QueuedSeconds);
      TimeSpan expectedWaitingTime = TimeSpan.FromSeconds(0);

      // Requires QueueInfo to be non-null; a null value throws NullReferenceException here.
      if (!String.IsNullOrEmpty(me.QueueInfo.ExpectedWaitingTime))
      {
        // For example, "00:02:30" parses to 150 s; an unparseable value is swallowed, and the
        // expected wait stays at 0.
        try { expectedWaitingTime = TimeSpan.Parse(me.QueueInfo.ExpectedWaitingTime); }
        catch (Exception) { }
      }
      else
      {
        // if empty, set all through QueueWaitingTime
        expectedWaitingTime = worstCaseWaitingTime;
      }

      // The casts truncate fractional seconds, so 150.9 s becomes 150.
      return new OnlineQueueStatus()
      {
        AvailableAgentsCount = me.QueueInfo.AvailableAgentsCount,
        ExpectedWaitingTime = (int)expectedWaitingTime.TotalSeconds,
        IdleAgentsCount = me.QueueInfo.IdleAgentsCount,
        LoggedInAgentsCount = me.QueueInfo.LoggedInAgentsCount,
        MaxWaitingTime = (int)worstCaseWaitingTime.TotalSeconds,
        QueueLenght = queue_lenght
      };
    }
  }
}
