/*
 * Wires a named-service client factory into two facades, one for queue operations and one for
 * accumulated agent-session time spans. Both facades get a DefaultServiceInvoker built from the
 * caller's logger. Every facade method follows the same two steps: it asks the factory for a
 * reactive proxy bound to a fixed route string, then passes the request and that proxy to the
 * invoker, whose observable is returned as is. The facades hold no state beyond the factory and
 * invoker given at construction, so they can be called in any order.
 */
using System;
using System.Net.Http;
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using System.Reactive.Linq;
using System.Reactive.Concurrency;
using Evolution.Queues.V1;
using Evolution.Presence.Query;
using Evolution.Presence;

namespace Evolution.Platform.Services
{
    /// <summary>
    /// Entry points for callers, since both facade classes are internal. Each call creates a new
    /// facade and a new invoker.
    /// </summary>
    public static class INamedServiceClientFactoryExtensions
    {
        public static IQueueServices GetQueueServices(this INamedServiceClientFactory client_factory, IContextLogger logger)
        {
            // The logger reaches the facade only through the invoker; QueueServices itself keeps
            // no logger.
            return new QueueServices(client_factory, DefaultServiceInvoker.Create(logger));
        }

        public static IAccumulatedTimeSpan GetTimeSpanServices(this INamedServiceClientFactory client_factory, IContextLogger logger)
        {
            return new TimeSpanServices(client_factory, DefaultServiceInvoker.Create(logger));
        }

    }

    /// <summary>
    /// Read-only dashboard queries. Both methods are named QueryTimeSpan, and the compiler picks
    /// one by the static type of the request argument.
    /// </summary>
    internal class TimeSpanServices : IAccumulatedTimeSpan
    {
        /// <summary>
        /// Source of the per-call proxies; a new proxy is requested on every query rather than
        /// being cached here.
        /// </summary>
        INamedServiceClientFactory _factory;

        /// <summary>
        /// Does the actual call on the proxy observable and shapes the result stream that callers
        /// receive.
        /// </summary>
        IInvoker _invoker;

        public TimeSpanServices(INamedServiceClientFactory client_factory, IInvoker invoker)
        {
            _invoker = invoker;
            _factory = client_factory;
        }

        public IObservable<AgentSessionAccumulatedTimeSpanDTO> QueryTimeSpan(AgentSessionAccumulatedTimeSpanQuery req)
        {
            var s1 = _factory.ReactiveCreateServiceProxy<AgentSessionAccumulatedTimeSpanQuery, AgentSessionAccumulatedTimeSpanDTO>("v1/dashboards/GetAgentSessionAccumulatedTimeSpan");
            return _invoker.Invoke<AgentSessionAccumulatedTimeSpanQuery, AgentSessionAccumulatedTimeSpanDTO>(req, s1);
        }

        /// <summary>
        /// Daily variant. It differs from the method above in its request and response types.
        /// </summary>
        public IObservable<DailyAgentSessionAccumulatedTimeSpanDTO> QueryTimeSpan(DailyAgentSessionAccumulatedTimeSpanQuery req)
        {
            var s1 = _factory.ReactiveCreateServiceProxy<DailyAgentSessionAccumulatedTimeSpanQuery, DailyAgentSessionAccumulatedTimeSpanDTO>("v1/dashboards/GetAgentSessionAccumulatedTimeSpan");
            return _invoker.Invoke<DailyAgentSessionAccumulatedTimeSpanQuery, DailyAgentSessionAccumulatedTimeSpanDTO>(req, s1);
        }
    }

    /// <summary>
    /// One method per queue route, all under "v1/queues/". Each method's request and response types
    /// are passed to both the proxy and the invoker, so the two stay in step.
    /// </summary>
    internal class QueueServices : IQueueServices
    {
        /// <summary>
        /// Shared by every queue method; the factory is not replaced after construction.
        /// </summary>
        INamedServiceClientFactory _factory;

        IInvoker _invoker;

        public QueueServices(INamedServiceClientFactory client_factory, IInvoker invoker)
        {
            _invoker = invoker;
            _factory = client_factory;
        }

        public IObservable<QueryQueueDetailsResponse> QueryQueueDetails(QueryQueueDetailsRequestDTO req)
        {
            // Queries the queue details route, with QueryQueueDetailsResponse as the typed result.
            var s1 = _factory.ReactiveCreateServiceProxy<QueryQueueDetailsRequestDTO, QueryQueueDetailsResponse>("v1/queues/GetQueueDetails");
            return _invoker.Invoke<QueryQueueDetailsRequestDTO, QueryQueueDetailsResponse>(req ,s1);
        }

        public IObservable<QueryQueueDetailsByServiceResponse> QueryQueueDetailsByService(QueryQueueDetailsByServiceRequestDTO req)
        {
            // Like QueryQueueDetails, but goes through its own route and uses its own request and
            // response types.
            var s1 = _factory.ReactiveCreateServiceProxy<QueryQueueDetailsByServiceRequestDTO, QueryQueueDetailsByServiceResponse>("v1/queues/GetQueueDetailsByService");
            return _invoker.Invoke<QueryQueueDetailsByServiceRequestDTO, QueryQueueDetailsByServiceResponse>(req, s1);
        }

        public IObservable<QueueInfoResponse> QueryQueueInfo(QueryQueueRequestDTO req)
        {
            // Here the request type is QueryQueueRequestDTO and the result is QueueInfoResponse,
            // so the pairing is not an exact name match.
            var s1 = _factory.ReactiveCreateServiceProxy<QueryQueueRequestDTO, QueueInfoResponse>("v1/queues/GetQueueInfo");
            return _invoker.Invoke<QueryQueueRequestDTO, QueueInfoResponse>(req, s1);
        }

        public IObservable<UpdateQueueItemResponse> Update(UpdateQueueItemRequest req)
        {
            // Each call sends one UpdateQueueItemRequest, and the typed result is
            // UpdateQueueItemResponse.
            var s1 = _factory.ReactiveCreateServiceProxy<UpdateQueueItemRequest, UpdateQueueItemResponse>("v1/queues/Update");
            return _invoker.Invoke<UpdateQueueItemRequest, UpdateQueueItemResponse>(req, s1);
        }

        public IObservable<DeQueueResponse> DeQueue(DeQueueRequest req)
        {
            var s1 = _factory.ReactiveCreateServiceProxy<DeQueueRequest, DeQueueResponse>("v1/queues/DeQueue");
            return _invoker.Invoke<DeQueueRequest, DeQueueResponse>(req, s1);
        }

        public IObservable<CopyDocToQueueResponse> CopyDocToQueue(CopyDocToQueueRequest req)
        {
            var s1 = _factory.ReactiveCreateServiceProxy<CopyDocToQueueRequest, CopyDocToQueueResponse>("v1/queues/CopyDocToQueue");
            return _invoker.Invoke<CopyDocToQueueRequest, CopyDocToQueueResponse>(req, s1);
        }

        /// <summary>
        /// Shares its shape with CopyDocToQueue above; only the route and the types differ.
        /// </summary>
        public IObservable<MoveDocToQueueResponse> MoveDocToQueue(MoveDocToQueueRequest req)
        {
            var s1 = _factory.ReactiveCreateServiceProxy<MoveDocToQueueRequest, MoveDocToQueueResponse>("v1/queues/MoveDocToQueue");
            return _invoker.Invoke<MoveDocToQueueRequest, MoveDocToQueueResponse>(req, s1);
        }

        public IObservable<QueueDocumentResponse> QueueDocument(QueueDocumentRequest req)
        {
            var s1 = _factory.ReactiveCreateServiceProxy<QueueDocumentRequest, QueueDocumentResponse>("v1/queues/QueueDocument");
            return _invoker.Invoke<QueueDocumentRequest, QueueDocumentResponse>(req, s1);
        }

        /// <summary>
        /// The last route in the list. It is called the same way as the others, so adding a new
        /// route means repeating this two-line pattern with new types.
        /// </summary>
        public IObservable<CreateAndQueueDocumentResponse> CreateAndQueueDocument(CreateAndQueueDocumentRequest req)
        {
            var s1 = _factory.ReactiveCreateServiceProxy<CreateAndQueueDocumentRequest, CreateAndQueueDocumentResponse>("v1/queues/CreateAndQueueDocument");
            return _invoker.Invoke<CreateAndQueueDocumentRequest, CreateAndQueueDocumentResponse>(req, s1);
        }
    }
}
