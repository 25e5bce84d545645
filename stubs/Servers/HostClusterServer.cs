// Stands in for the host cluster's queue services (not in this repository): the named-service
// endpoint "v1/cluster/host/namedservice" (NamesOf_Services.Host_Cluster; see ClusterServer) that
// 001 GetQueueServices posts to. In-memory queues, one per campaign, in the order items entered:
//   v1/queues/QueueDocument          {CampaignId, DocumentId, From, To, Channel, Level, ...}
//   v1/queues/CreateAndQueueDocument {CampaignId, From, To, Subject, Channel, Level, ...}
//                                    -> also a new DocumentId (the document's content is not kept)
//   v1/queues/CopyDocToQueue         {CampaignId, InteractionId, ...}  the queued document of
//                                    InteractionId, queued again in CampaignId; the source stays
//   v1/queues/MoveDocToQueue         likewise, and the source leaves its queue
//       each queues a new interaction (a new InteractionId, answered) with the request's
//       CustomerId, AgentId (AssignedAgentId), Priority, Handicap (seconds) and Skillset
//   v1/queues/Update                 {CampaignId, InteractionId, Priority?, HandicapSeconds?,
//                                    AssignedAgentId?, QueueSkillSet?} sets the given values -> the item
//   v1/queues/DeQueue                {InteractionId} the item leaves its queue -> Result 0
//   v1/queues/GetQueueInfo           {CampaignId} -> QueueInfo (CampaignId, time, queued count)
//   v1/queues/GetQueueDetails        {CampaignId, StartRow} -> QueueInfo and the items from row
//                                    StartRow on (0 first), with position and seconds queued
//   v1/queues/GetQueueDetailsByService {CampaignList, StartRow} -> the details of each campaign
// Filters is not applied (its format is named nowhere), nor is a DispositionCode kept (nothing
// reads it back). An InteractionId that is not queued -> 500.
using System;
using System.Collections.Generic;
using System.Linq;
using Evolution.Queues.V1;
using CampaignL = JalveTix.Types.Admin.DTO.CampaignL;
using Names = Evolution.Platform.Services.NamesOf_Services.Host_Cluster;

namespace Stubs.Servers
{
    public class HostClusterServer : ClusterServer
    {
        public const string ClusterName = Names.Cluster_Name;
        public const string ClusterRoute = Names.Cluster_Route;

        readonly Dictionary<long, List<QueueItemInfo>> _queues = new Dictionary<long, List<QueueItemInfo>>();
        long _next_interaction_id = 1;
        long _next_document_id = 1;

        public HostClusterServer(int port) : base(port, ClusterName, ClusterRoute) { }

        protected override object Invoke(string name, string input)
        {
            lock (_queues)
                switch (name)
                {
                    case Names.QueueDocument_Name:
                        var queue = Read<QueueDocumentRequest>(input);
                        return Queued(queue, new QueueItemInfo
                        {
                            DocumentId = queue.DocumentId, From = queue.From, To = queue.To,
                            Channel = queue.Channel.ToString(), Level = queue.Level,
                        });
                    case Names.CreateAndQueueDocument_Name:
                        var create = Read<CreateAndQueueDocumentRequest>(input);
                        var created = Queue(create, new QueueItemInfo
                        {
                            DocumentId = _next_document_id++, From = create.From, To = create.To,
                            Channel = create.Channel.ToString(), Subject = create.Subject, Level = create.Level,
                        });
                        return new CreateAndQueueDocumentResponse { InteractionId = created.InteractionId, DocumentId = created.DocumentId };
                    case Names.CopyDocToQueue_Name:
                        var copy = Read<CopyDocToQueueRequest>(input);
                        return Queued(copy, Find(copy.InteractionId));
                    case Names.MoveDocToQueue_Name:
                        var move = Read<MoveDocToQueueRequest>(input);
                        var moved = Queued(move, Find(move.InteractionId));
                        Remove(move.InteractionId);
                        return moved;
                    case Names.UpdateQueueItem_Name:
                        var update = Read<UpdateQueueItemRequest>(input);
                        var item = QueueOf(update.CampaignId).FirstOrDefault(i => i.InteractionId == update.InteractionId)
                                   ?? throw NotQueued(update.InteractionId);
                        item.Priority = update.Priority ?? item.Priority;
                        item.HandicapDelaySeconds = update.HandicapSeconds ?? item.HandicapDelaySeconds;
                        item.AssignedAgentId = update.AssignedAgentId ?? item.AssignedAgentId;
                        if (update.QueueSkillSet != null)
                            item.SkillSet = SkillSet(update.CampaignId, update.QueueSkillSet);
                        return new UpdateQueueItemResponse { QueueItemInfo = item };
                    case Names.DeQueue_Name:
                        Remove(Read<DeQueueRequest>(input).InteractionId);
                        return new DeQueueResponse();
                    case Names.GetQueueInfo_Name:
                        return new QueueInfoResponse { QueueInfo = Details(Read<QueryQueueRequestDTO>(input).CampaignId, null).QueueInfo };
                    case Names.GetQueueDetails_Name:
                        var details = Read<QueryQueueDetailsRequestDTO>(input);
                        return Details(details.CampaignId, details.StartRow);
                    case Names.GetQueueDetailsByService_Name:
                        var by_service = Read<QueryQueueDetailsByServiceRequestDTO>(input);
                        return new QueryQueueDetailsByServiceResponse
                        {
                            CampaignQueues = (by_service.CampaignList ?? new List<CampaignL>())
                                .Select(c => Details(c.CampaignId, by_service.StartRow)).ToList(),
                        };
                    default:
                        throw NoService(name);
                }
        }

        /// <summary>The campaign's queue, its items' positions and seconds queued as they stand now.</summary>
        List<QueueItemInfo> QueueOf(long campaign)
        {
            if (!_queues.TryGetValue(campaign, out var queue))
                _queues[campaign] = queue = new List<QueueItemInfo>();
            for (int i = 0; i < queue.Count; i++)
            {
                queue[i].PosNum = i + 1;
                queue[i].QueuedSeconds = (long)(DateTime.UtcNow - queue[i].EnteredInQueueUtcTime).TotalSeconds;
            }
            return queue;
        }

        /// <summary>Queues a new interaction in req.CampaignId for the document that doc describes.</summary>
        QueueItemInfo Queue(CopyDocToQueueRequest req, QueueItemInfo doc)
        {
            var queue = QueueOf(req.CampaignId);
            var item = new QueueItemInfo
            {
                InteractionId = _next_interaction_id++, DocumentId = doc.DocumentId, From = doc.From, To = doc.To,
                Channel = doc.Channel, Subject = doc.Subject, Level = doc.Level,
                CustomerId = req.CustomerId, AssignedAgentId = req.AgentId, Priority = req.Priority,
                HandicapDelaySeconds = (int)req.Handicap, SkillSet = SkillSet(req.CampaignId, req.Skillset),
                EnteredInQueueUtcTime = DateTime.UtcNow, StartingQueuePosition = queue.Count + 1,
            };
            queue.Add(item);
            return item;
        }

        CopyDocToQueueResponse Queued(CopyDocToQueueRequest req, QueueItemInfo doc)
        {
            return new CopyDocToQueueResponse { InteractionId = Queue(req, doc).InteractionId };
        }

        QueueItemInfo Find(long interaction_id)
        {
            return _queues.Values.SelectMany(q => q).FirstOrDefault(i => i.InteractionId == interaction_id) ?? throw NotQueued(interaction_id);
        }

        void Remove(long interaction_id)
        {
            if (_queues.Values.Sum(q => q.RemoveAll(i => i.InteractionId == interaction_id)) == 0)
                throw NotQueued(interaction_id);
        }

        QueryQueueDetailsResponse Details(long campaign, long? start_row)
        {
            var queue = QueueOf(campaign);
            return new QueryQueueDetailsResponse
            {
                QueueInfo = new QueueInfo { CampaignId = campaign, CurrentUtcTime = DateTime.UtcNow, QueuedElementsCount = queue.Count },
                Items = queue.Skip((int)(start_row ?? 0)).ToList(),
            };
        }

        static SkillSet SkillSet(long campaign, List<QueueSkill> skills)
        {
            return new SkillSet { CampaignId = campaign, Skills = (skills ?? new List<QueueSkill>()).Select(s => new Skill { Id = s.IdSkill, Value = s.MinValue }).ToList() };
        }

        static Exception NotQueued(long interaction_id)
        {
            return new KeyNotFoundException($"interaction {interaction_id} is not queued");
        }
    }
}
