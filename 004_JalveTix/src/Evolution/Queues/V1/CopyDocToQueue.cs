/*
 * Defines the request and response messages for putting work into a campaign queue. QueueSkill and
 * DataRecord have twins in the Evoserver protocol and convert to them through ToXMLProtocolDTO.
 * CopyDocToQueueRequest is the shared base, holding campaign, interaction, agent, customer,
 * priority, handicap, skill list and record list. The move, queue-document and create-and-queue
 * requests derive from it and add their own fields. Each response derives from
 * CopyDocToQueueResponse, which carries the interaction id and a cause code and text.
 */
using System;
using System.Collections.Generic;
using Evolution.Platform.Protocols.Evoserver;
namespace Evolution.Queues.V1
{
  public class QueueSkill
  {
    public Int64 IdSkill { get; set; }
    public Int32 MinValue { get; set; }

    /// <summary>
    /// Returns a new protocol object on each call, copying only IdSkill and MinValue.
    /// </summary>
    public Evolution.Platform.Protocols.Evoserver.QueueSkill ToXMLProtocolDTO()
    {
      return new Platform.Protocols.Evoserver.QueueSkill()
      {
        IdSkill = this.IdSkill,
        MinValue = this.MinValue
      };
    }
  }

  public class DataRecord
  {
    public string Data { get; set; }
    public string Value { get; set; }

    /// <summary>
    /// Builds a fresh protocol DataRecord from the two string fields; null strings pass through
    /// unchanged.
    /// </summary>
    public Evolution.Platform.Protocols.Evoserver.DataRecord ToXMLProtocolDTO()
    {
      return new Platform.Protocols.Evoserver.DataRecord()
      {
        Data = this.Data,
        Value = this.Value
      };
    }
  }

  public class CopyDocToQueueRequest
  {
    public Int64 CampaignId { get; set; }
    public Int64 InteractionId { get; set; }
    public Int64 AgentId { get; set; }
    public Int64 CustomerId { get; set; }
    public Int32 Priority { get; set; }
    public Int64 Handicap { get; set; }
    public List<QueueSkill> Skillset { get; set; }
    public List<DataRecord> RecordList { get; set; }

    /// <summary>
    /// Both lists start empty, so derived requests inherit non-null Skillset and RecordList
    /// collections.
    /// </summary>
    public CopyDocToQueueRequest()
    {
      this.Skillset = new List<QueueSkill>();
      this.RecordList = new List<DataRecord>();
    }
  }
  public class CopyDocToQueueResponse
  {
    public Int64 InteractionId { get; set; }
    public Int32 CauseCode { get; set; }
    public String CauseText { get; set; }
  }

  /// <summary>
  /// Adds only a disposition code to the copy request's fields.
  /// </summary>
  public class MoveDocToQueueRequest : CopyDocToQueueRequest
  {
    public Int64 DispositionCode { get; set; }
  }
  public class MoveDocToQueueResponse : CopyDocToQueueResponse
  {
  }
  /// <summary>
  /// Adds addressing, a document id, a channel and a level on top of the copy request's fields.
  /// </summary>
  public class QueueDocumentRequest : CopyDocToQueueRequest
  {
    public String From { get; set; }
    public String To { get; set; }
    public Int64 DocumentId { get; set; }
    public Int32 Channel { get; set; }
    public Int32 Level { get; set; }
  }
  public class QueueDocumentResponse : CopyDocToQueueResponse
  {
  }
  /// <summary>
  /// Carries the document content inline, with its file name, MIME type, subject and a property
  /// map; DocumentProperties is not initialised and stays null until set.
  /// </summary>
  public class CreateAndQueueDocumentRequest : CopyDocToQueueRequest
  {
    public String From { get; set; }
    public String To { get; set; }
    public String Filename { get; set; }
    public String Document { get; set; }
    public Dictionary<string, string> DocumentProperties { get; set; }
    public String MimeType { get; set; }
    public Int32 Channel { get; set; }
    public String Subject { get; set; }
    public Int32 Level { get; set; }
  }
  /// <summary>
  /// Extends the base response with the id of the newly created document.
  /// </summary>
  public class CreateAndQueueDocumentResponse : CopyDocToQueueResponse
  {
    public Int64 DocumentId { get; set; }
  }
}
