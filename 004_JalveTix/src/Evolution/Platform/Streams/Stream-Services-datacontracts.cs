/*
 * Data contracts for reading a stream and for managing subscriptions. ReadStreamRequestDTO carries
 * a topic, a starting sequence number, a batch size and a wait time, each with a default.
 * StreamResponseDTO returns either a list of DataWireFormat events or an ErrorDTO built from an
 * exception. The subscription contracts describe subscribe, renew and dispose requests, leases,
 * and observer notifications built from optional OnNext, OnError and OnComplete parts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evolution.Platform.Streams;
using JalveTix.DataStream;

namespace Evolution.Platform.Streams
{
    public class ReadStreamRequestDTO
    {
        /// <summary>
        /// Chains to this() for the defaults, then overwrites all four settings with the values
        /// from the other request.
        /// </summary>
        public ReadStreamRequestDTO(ReadStreamRequestDTO other) : this()
        {
            FromSeqNo = other.FromSeqNo;
            Len = other.Len;
            Topic = other.Topic;
            Timeout = other.Timeout;
        }
        public string Topic { get; set; }

        public long? FromSeqNo { get; set; }
        public int Len { get; set; }

        public TimeSpan Timeout { get; set; }

        /// <summary>
        /// The defaults are: no starting sequence number (null), 100 items, the
        /// Trackers.PublishEverything topic and a 2-second wait.
        /// </summary>
        public ReadStreamRequestDTO()
        {
            FromSeqNo = null;
            Len = 100;
            Topic = Evolution.Streams.NamesOf.Trackers.PublishEverything;
            Timeout = TimeSpan.FromSeconds(2);

        }
        public ReadStreamRequestDTO(string topic, long fromSeqNo, int max_len, TimeSpan max_time_wait)
            : this()
        {
            // Only a positive sequence number is kept; for example, fromSeqNo 0 or -3 leaves
            // FromSeqNo null, while 7 sets it to 7.
            if (fromSeqNo > 0)
            {
                FromSeqNo = fromSeqNo;
            }
            Len = max_len;
            Topic = topic;
            Timeout = max_time_wait;
        }
    }

    public class StreamResponseDTO
    {
        public List<DataWireFormat> Events { get; set; }

        public ErrorDTO Error { get; set; }

        public StreamResponseDTO()
        {
            Events = new List<DataWireFormat>();
        }

        public static StreamResponseDTO FromEvents(IEnumerable<DataWireFormat> events)
        {
            // ToList returns a List, so this call resolves to the List overload below rather than
            // calling itself again.
            return StreamResponseDTO.FromEvents(events.ToList());
        }
        public static StreamResponseDTO FromEvents(List<DataWireFormat> events)
        {
            StreamResponseDTO dto = new StreamResponseDTO();
            // The response gets its own list, so later changes to the caller's list do not reach
            // it.
            dto.Events = new List<DataWireFormat>();
            dto.Events.AddRange(events);
            return dto;
        }

        /// <summary>
        /// Only the exception's type name, its message and the current UTC time are kept, and
        /// Events stays an empty list.
        /// </summary>
        public static StreamResponseDTO FromException<TEventType>(System.Exception error)
        {
            StreamResponseDTO dto = new StreamResponseDTO();
            dto.Error = new ErrorDTO();
            dto.Error.Exception = error.GetType().FullName;
            dto.Error.Message = error.Message;
            dto.Error.UtcWhen = DateTime.UtcNow;
            return dto;
        }
    }
    public class ErrorDTO
    {
        public String Exception { get; set; }

        public String Message { get; set; }

        public DateTime UtcWhen { get; set; }

        public ErrorDTO()
        {
            UtcWhen = DateTime.UtcNow;
        }
        /// <summary>
        /// Fills the same three fields that FromException sets, taking them from the given
        /// exception.
        /// </summary>
        public ErrorDTO(Exception ex)
        {
            UtcWhen = DateTime.UtcNow;
            Exception = ex.GetType().FullName;
            Message = ex.Message;
        }
    }

    public class SubscribeRequestDTO
    {
        public String Topic { get; set; }
        public SubscriberDTO Subscriber { get; set; }
        public long? FromSeqNo { get; set; }
        public TimeSpan? ExpectedLeaseDuration { get; set; }
    }

    public class SubscriberDTO
    {
        public string ObserverUrl { get; set; }
    }

    public class SubscriptionDTO
    {
        public string SubscriptionId { get; set; }

        public TimeSpan? LeaseDuration { get; set; }
    }

    public class SubscriptionRenewalDTO
    {
        public SubscriptionStatusDTO StreamStatus { get; set; }

        public TimeSpan LeaseDuration { get; set; }
    }

    public class OnNext
    {
        public object Value { get; set; }
        /// <summary>
        /// SeqNo and UtcWhen are nullable here, unlike the non-nullable UtcWhen on OnError.
        /// </summary>
        public long? SeqNo { get; set; }
        public DateTime? UtcWhen { get; set; }
    }

    public class OnError
    {
        public System.Exception Error { get; set; }
        public string Message { get; set; }
        public DateTime UtcWhen { get; set; }
    }

    public class OnComplete
    {
        public DateTime? UtcWhen { get; set; }
    }

    public class ObserverNotificationDTO
    {
        public string SubscriptionId { get; set; }
        public OnNext OnNext { get; set; }
        public OnError OnError { get; set; }
        public OnComplete OnComplete { get; set; }
    }

    public class DisposeSubscriptionRequestDTO
    {
        public string SubscriptionId { get; set; }
    }


    public class RenewSubscriptionRequestDTO
    {
        public string SubscriptionId { get; set; }
    }

    public class SubscriptionStatusDTO
    {
        public string Status { get; set; }
        public string Error { get; set; }
    }
}
