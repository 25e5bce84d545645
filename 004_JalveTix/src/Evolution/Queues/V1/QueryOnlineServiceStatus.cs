/*
 * Defines the messages for asking about an online service's live status by strategy name. Every
 * request and response derives from a base type that stamps a GUID correlation id, and responses
 * also record the UTC creation time. OnlineServiceStatus pairs a campaign status enum with an
 * OnlineQueueStatus snapshot of queue length, agent counts and waiting times. Both status types
 * format themselves for logging through ToString.
 */
using System;
using JalveTix.Types.Admin.DTO;
using System.ComponentModel.DataAnnotations;

namespace Evolution.Queues.V1
{
  public class OnlineServiceStatusRequest : OnlineServiceRequest
  {
    /// <summary>
    /// Marked with DataAnnotations Required, so validation rejects a null or empty strategy name.
    /// </summary>
    [Required]
    public string StrategyName { get; set; }
    public string From { get; set; }
    public string To { get; set; }
    public string Subject { get; set; }
    public string Channel { get; set; }

    /// <summary>
    /// Leaves StrategyName null, which fails the Required check until it is set; the base
    /// constructor still assigns a new correlation id.
    /// </summary>
    public OnlineServiceStatusRequest() {        
    }

    /// <summary>
    /// The implicit base() call runs first and assigns a fresh correlation id before StrategyName
    /// is stored.
    /// </summary>
    public OnlineServiceStatusRequest(string strategy_name)
    {
      this.StrategyName = strategy_name;
    }
  }

  public class OnlineServiceStatus : OnlineServiceResponse
  {
    public OnlineCampaignStatusEnum CampaignStatus { get; set; }
    public OnlineQueueStatus QueueStatus { get; set; }

    /// <summary>
    /// Defaults to the Unknown campaign status and an all-zero queue snapshot, with a new GUID from
    /// the base.
    /// </summary>
    public OnlineServiceStatus()
      : base()
    {
      CampaignStatus = OnlineCampaignStatusEnum.Unknown;
      QueueStatus = new OnlineQueueStatus();
    }
    /// <summary>
    /// Passes the given correlation id to the base so that the response carries it instead of a new
    /// GUID.
    /// </summary>
    public OnlineServiceStatus(OnlineCampaignStatusEnum campaign_status, OnlineQueueStatus queue_status, string correlation_id)
      : base(correlation_id)
    {
      CampaignStatus = campaign_status;
      QueueStatus = queue_status;
    }

    public override string ToString()
    {
      return string.Format("[OnlineServiceStatus] CorrelationId: {0}, UtcTime: {1}, CampaignStatus: {2}, QueueStatus: {3}", this.CorrelationId, this.UtcTime, this.CampaignStatus, this.QueueStatus);
    }
  }

  public class OnlineQueueStatus
  {
    public Int32 QueueLenght { get; set; }
    public Int32 LoggedInAgentsCount { get; set; }
    public Int32 AvailableAgentsCount { get; set; }
    public Int32 IdleAgentsCount { get; set; }
    /// <summary>
    /// Nullable so that a waiting time can be left unset rather than reported as zero.
    /// </summary>
    public Nullable<int> ExpectedWaitingTime { get; set; }
    public Nullable<int> MaxWaitingTime { get; set; }

    public override string ToString()
    {
      return string.Format("[OnlineQueueStatus] QueueLength: {0}, LoggedInAgentsCount: {1}, AvailableAgentsCount: {2}, IdleAgentsCount: {3}, ExpectedWaitingTime: {4},  MaxWaitingTime: {5}", 
        this.QueueLenght, 
        this.LoggedInAgentsCount, 
        this.AvailableAgentsCount,
        this.IdleAgentsCount, 
        this.ExpectedWaitingTime, 
        this.MaxWaitingTime);
    }
  }

  public class OnlineServiceRequest
  {
    public string Credentials { get; set; }
    public string CorrelationId { get; set; }

    public OnlineServiceRequest()
    {
      // Each instance gets a new random GUID string, which a caller may overwrite through the
      // setter.
      CorrelationId = Guid.NewGuid().ToString();
    }
  }

  public class OnlineServiceResponse
  {
    public string CorrelationId { get; set; }
    public DateTime UtcTime { get; set; }

    public OnlineServiceResponse()
    {
      CorrelationId = Guid.NewGuid().ToString();
      // UtcTime records when the object was built, not when it is sent.
      UtcTime = DateTime.UtcNow;
    }

    public OnlineServiceResponse(string correlationId)
    {
      CorrelationId = correlationId;
      UtcTime = DateTime.UtcNow;
    }
  }
}
