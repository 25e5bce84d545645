/*
 * Reactive queue contract that queries queue details, overall or by service, and queue info. It
 * also updates items, dequeues, copies or moves a document between queues, queues an existing
 * document, or creates and queues a new one. Each call returns an observable of its matching
 * response.
 */
namespace Evolution.Platform.Services
{
    using Evolution.Queues.V1;
    using System;

    public interface IQueueServices
    {
        IObservable<QueryQueueDetailsResponse> QueryQueueDetails(QueryQueueDetailsRequestDTO req);
        IObservable<QueryQueueDetailsByServiceResponse> QueryQueueDetailsByService(QueryQueueDetailsByServiceRequestDTO req);
        IObservable<QueueInfoResponse> QueryQueueInfo(QueryQueueRequestDTO req);
        IObservable<UpdateQueueItemResponse> Update(UpdateQueueItemRequest req);
        IObservable<DeQueueResponse> DeQueue(DeQueueRequest req);
        IObservable<CopyDocToQueueResponse> CopyDocToQueue(CopyDocToQueueRequest req);
        IObservable<MoveDocToQueueResponse> MoveDocToQueue(MoveDocToQueueRequest req);
        IObservable<QueueDocumentResponse> QueueDocument(QueueDocumentRequest req);
        IObservable<CreateAndQueueDocumentResponse> CreateAndQueueDocument(CreateAndQueueDocumentRequest req);
    }
}
