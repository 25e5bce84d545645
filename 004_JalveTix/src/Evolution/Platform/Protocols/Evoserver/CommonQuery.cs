/*
 * Data contracts for service calls. They cover invoke results and errors, queue inspection and
 * item updates, and telemetry queries. They also cover transaction validation, dequeue, and
 * copying, moving or queuing documents. The classes hold no logic; constructors only pre-create
 * nested objects and lists, so a new instance exposes empty collections instead of null. Each
 * request and response pair sits beside an empty Service class with the same prefix. The move and
 * queue-document contracts reuse the copy contracts through inheritance.
 */
using System;
using System.Collections.Generic;

namespace Evolution.Platform.Protocols.Evoserver
{
    public class InvokeResponseResult
    {
        public InvokeResponse InvokeResponse { get; set; }
        /// <summary>
        /// Creating the inner response here also leaves Headers as an empty list from the start,
        /// because InvokeResponse's constructor creates it.
        /// </summary>
        public InvokeResponseResult()
        {
            InvokeResponse = new InvokeResponse();
        }
    }

    /// <summary>
    /// This wrapper and InvokeResponseErrorV2 both put their payload under a property named
    /// InvokeResponse, the same name InvokeResponseResult uses; only the field names inside the
    /// error object differ.
    /// </summary>
    public class InvokeResponseError
    {
        public DefaultResponseErrorLegacy InvokeResponse { get; set; }

        public InvokeResponseError()
        {
            InvokeResponse = new DefaultResponseErrorLegacy();
        }
    }

    public class InvokeResponseErrorV2
    {
        public DefaultResponseError InvokeResponse { get; set; }

        public InvokeResponseErrorV2()
        {
            InvokeResponse = new DefaultResponseError();
        }
    }

    public class DefaultResponseError
    {
        public int Result { get; set; }
        public int ReasonCode { get; set; }
        public string ReasonText { get; set; }
    }

    public class DefaultResponseErrorLegacy
    {
        public int Resultado { get; set; }
        public int CodigoCausa { get; set; }
        public string Causa { get; set; }
    }

     public class InvokeResponse
    {
        /// <summary>
        /// Headers are an ordered list of name/value tuples rather than a dictionary, so a repeated
        /// header name and the order of entries are both kept.
        /// </summary>
        public List<Tuple<string, string>> Headers { get; set; }
        public string BodyType { get; set; }
        public string Body { get; set; }

        public InvokeResponse()
        {
            Headers = new List<Tuple<string, string>>();
        }
    }

     public class QueueItemInfo
     {
         public Int64 InteractionId { get; set; }
         public Int64 CustomerId { get; set; }
         public Int64 ContactId { get; set; }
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
         public Boolean IsDialerCall { get; set; }
         public Int32 AWT { get; set; }
         public Int32 HandicapDelaySeconds { get; set; }
         public Int32 EWT { get; set; }
         public Int32 Level { get; set; }
         public Int32 Status { get; set; }
         public SkillSet SkillSet { get; set; }
         public List<BannedAgent> BannedAgents { get; set; }

         /// <summary>
         /// The nested skill set and the banned-agent list are created up front; SkillSet's own
         /// constructor also creates Skills, so a new item has no null collections.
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
         public String ExpectedWaitingTime { get; set; }                                
         public Boolean IsClosed { get; set; }
         public Int32 DialerCallsCount { get; set; }            
         public decimal AverageProgressRate { get; set; }       
     }

     public class Skill
     {
         public Int64 Id { get; set; }
         public string Name { get; set; }
         public Int32 Value { get; set; }
     }

     public class SkillSet
     {
         public Int64 CampaignId { get; set; }
         public List<Skill> Skills { get; set; }

         public SkillSet()
         {
             Skills = new List<Skill>();
         }
     }

     public class BannedAgent
     {
         public Int64 AgentId { get; set; }
         public DateTime BannedUntilUtcTime { get; set; }
     }

     public class QueryQueueResponse 
     {
         public QueueInfo QueueInfo { get; set; }
         public List<QueueItemInfo> Items { get; set; }

         /// <summary>
         /// Items starts empty, but QueueInfo is not created and stays null until it is assigned.
         /// </summary>
         public QueryQueueResponse()
         {
             Items = new List<QueueItemInfo>();
         }
     }

     public class QueryQueueRequest 
     {
         public Int64 CampaignId { get; set; }       
     }

     public class QueryQueueInfo
     {
         public Int64 CampaignId { get; set; }
     }

     public class QueryQueueService
     {
     }

     public class UpdateQueueItemResponse
     {
         public QueueItemInfo QueueItemInfo { get; set; }

         public UpdateQueueItemResponse()
         {
             // A new response already holds an empty QueueItemInfo, which carries its own skill
             // set and banned-agent list.
             QueueItemInfo = new QueueItemInfo();
         }
     }

     public class UpdateQueueItemRequest
     {
         public Int64 InteractionId { get; set; }
         public Int64 CampaignId { get; set; }
         /// <summary>
         /// Priority, HandicapDelaySeconds and AssignedAgentId are nullable, so a request can leave
         /// them unset as null, which is distinct from zero; QueueSkillSet is not pre-created and
         /// starts null.
         /// </summary>
         public Int32? Priority { get; set; }
         public Int32? HandicapDelaySeconds { get; set; }
         public Int64? AssignedAgentId { get; set; }
         public List<QueueSkill> QueueSkillSet { get; set; }
     }

     public class UpdateQueueItemService
     {
     }

    #region Telemetry Info

     public class TelemetryItem
     {
         public string Name { get; set; }
         public string Value { get; set; }
     }

     public class QueryTelemetryResponse
     {
         public List<TelemetryItem> Metrics { get; set; }

         /// <summary>
         /// Both telemetry contracts create their list in the constructor, so Metrics and
         /// Specifications are empty rather than null on a new instance.
         /// </summary>
         public QueryTelemetryResponse()
         {
             Metrics = new List<TelemetryItem>();
         }
     }

     public class QueryTelemetryRequest
     {
         public string QueryType { get; set; }
         public List<string> Specifications { get; set; }

         public QueryTelemetryRequest()
         {
             Specifications = new List<string>();
         }
     }

     public class QueryTelemetryService
     {
     }
    #endregion

    #region Validate Transaction
     /// <summary>
     /// The three transaction-validation classes are marked [Serializable] for runtime
     /// serialization; the other contracts in this file do not carry the attribute.
     /// </summary>
     [System.Serializable()]
     public class ValidateTransactionResponse
     {
         public bool Success { get; set; }
     }

     [System.Serializable()]
     public class ValidateTransactionRequest
     {
         public string CorrelationId { get; set; }
         public long TransactionId { get; set; }
         public int Result { get; set; }
         public string Reason { get; set; }
     }

     [System.Serializable()]
     public class ValidateTransactionService
     {
     }
     #endregion
   
     #region DeQueue
     public class DeQueueService
     {
     }

     public class DeQueueResponse
     {
         /// <summary>
         /// DeQueueResponse reports a result with a cause code and text; unlike the copy response,
         /// it has no interaction id.
         /// </summary>
         public Int32 Result { get; set; }
         public Int32 CauseCode { get; set; }
         public String CauseText { get; set; }
     }

     public class DeQueueRequest
     {
         public Int64 DispositionCode { get; set; }
         public Int64 InteractionId { get; set; }
     }
     #endregion

     #region Copy To Queue

     /// <summary>
     /// QueueSkill is shared by UpdateQueueItemRequest and by the copy, move and queue-document
     /// requests.
     /// </summary>
     public class QueueSkill
     {
         public long IdSkill { get; set; }
         public int MinValue { get; set; }
     }
     
     public class DataRecord
     {
         public string Data { get; set; }
         public string Value { get; set; }
     }

     public class CopyDocToQueueRequest 
     {
         public Int64 CampaignId { get; set; }
         public Int64 InteractionId { get; set; }
         public Int64 AgentId { get; set; }
         public Int64 CustomerId { get; set; }
         public Int32 Priority { get; set; }
         public Int64 Handicap { get; set; }
         public List<QueueSkill> QueueSkillSet { get; set; }
         public List<DataRecord> DataRecordList { get; set; }

         /// <summary>
         /// Both lists are created here, and MoveDocToQueueRequest and QueueDocumentRequest inherit
         /// this constructor, so their lists also start empty.
         /// </summary>
         public CopyDocToQueueRequest()
         {
             QueueSkillSet = new List<QueueSkill>();
             DataRecordList = new List<DataRecord>();
         }
     }

     /// <summary>
     /// The move and queue-document responses inherit these three fields unchanged.
     /// </summary>
     public class CopyDocToQueueResponse
     {
         public Int64 InteractionId { get; set; }
         public Int32 CauseCode { get; set; }
         public String CauseText { get; set; }
     }

     public class CopyDocToQueueService
     {
     }
     #endregion

     #region Move To Queue
     /// <summary>
     /// Adds only a disposition code to the copy request; the matching response adds nothing to the
     /// copy response.
     /// </summary>
     public class MoveDocToQueueRequest : CopyDocToQueueRequest
     {
         public Int64 DispositionCode { get; set; }
     }

     public class MoveDocToQueueResponse : CopyDocToQueueResponse
     {
     }

     public class MoveDocToQueueService
     {
     }
     #endregion

     #region QueueDocument
     public class QueueDocumentService
     {
     }

     /// <summary>
     /// Extends the copy request with document fields; note that Channel is an int here, while
     /// QueueItemInfo.Channel is a string.
     /// </summary>
     public class QueueDocumentRequest : CopyDocToQueueRequest
     {
         public string From { get; set; }
         public string To { get; set; }
         public Int64 DocumentId { get; set; }
         public int Channel { get; set; }
         public string Subject { get; set; }
         public int Level { get; set; }
     }

     public class QueueDocumentResponse : CopyDocToQueueResponse
     {

     }
     #endregion
}
