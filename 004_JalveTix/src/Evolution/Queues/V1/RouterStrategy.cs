/*
 * Holds the routing configuration data. RouterStrategy describes one routing entry: its DN,
 * redirect targets for closed or saturated queues, routing type, optional campaign, agent,
 * handicap and priority, a web-service URL and a script id. CampaignRoutingCofiguration is a
 * campaign's queue settings, built from a CAMPANYA data row by an extension method that renames
 * the columns and normalises nulls and zeros.
 */
using System;
using System.ComponentModel.DataAnnotations;

using Evolution.Queues;
using JalveTix.Types.Data.MsSql;
namespace Evolution.Queues.V1
{
  public class RouterStrategy
  {
    public Int64 StrategyId { get; set; }
    /// <summary>
    /// The StringLength limits in this file give the maximum length checked by DataAnnotations
    /// validation.
    /// </summary>
    [StringLength(50)]
    public string DN { get; set; }
    [StringLength(100)]
    public string Description { get; set; }
    [StringLength(32)]
    public string OnClosedQueueRediredtTo { get; set; }
    [StringLength(32)]
    public string OnSaturatedQueueRediredtTo { get; set; }
    public Int32 ERoutingType { get; set; }
    public Nullable<long> CampaignId { get; set; }
    public Nullable<int> AgentId { get; set; }
    public Nullable<long> Handicap { get; set; }
    public Nullable<int> Priority { get; set; }
    public string WebServiceURL { get; set; }
    public Nullable<long> DBRScriptId { get; set; }
    public int IsAnswerCallEnabled { get; set; }
    public int Level { get; set; }

    public RouterStrategy()
    {
    }
  }
  public class CampaignRoutingCofiguration
  {
    public Int64 CampaignId { get; set; }
    [StringLength(50)]
    public String CampaignName { get; set; }
    public Int32 CampaignStatus { get; set; }
    public Int32 QueueType { get; set; }
    public Boolean CanAcceptIfClosed { get; set; }
    public Nullable<Int32> MaxQueueLenght { get; set; }
    public Nullable<Int32> MaxWaitingTimeSeconds { get; set; }
    public Int32 QueuePolicy { get; set; }
    public Int32 ServiceObjectiveSeconds { get; set; }
    public Int32 SLA { get; set; }
  }

  public static class CampaignRoutingCofigurationExtensions
  {
    /// <summary>
    /// Maps one row field by field into a new object; camp must be non-null, or the first access
    /// throws NullReferenceException.
    /// </summary>
    public static CampaignRoutingCofiguration ToCampaignRoutingCofiguration(this CAMPANYA camp)
    {
      CampaignRoutingCofiguration ret_val = new CampaignRoutingCofiguration();

      ret_val.CampaignId = camp.IDCAMPANYA;
      ret_val.CampaignName = camp.NOMBRE;
      // A null ESTADO becomes 0; for example, ESTADO 3 gives CampaignStatus 3.
      ret_val.CampaignStatus = camp.ESTADO.HasValue ? camp.ESTADO.Value : 0;
      ret_val.QueueType = camp.nGestorCola;
      // Any nonzero value counts as true; for example, 1 or -1 gives true, and 0 gives false.
      ret_val.CanAcceptIfClosed = camp.bInsertarEnColaCerrada != 0;
      // Only positive sizes are copied; 0 or a negative value leaves MaxQueueLenght null, while 20
      // gives 20.
      if (camp.nColaSize > 0) ret_val.MaxQueueLenght = camp.nColaSize;
      // Follows the same rule as the size: a timeout of 0 or less leaves MaxWaitingTimeSeconds
      // null.
      if (camp.nColaTimeout > 0) ret_val.MaxWaitingTimeSeconds = camp.nColaTimeout;
      ret_val.QueuePolicy = camp.nColaPolicy;
      ret_val.ServiceObjectiveSeconds = camp.nServiceObjective;
      ret_val.SLA = camp.nSLA;

      return ret_val;
    }
  }
}
