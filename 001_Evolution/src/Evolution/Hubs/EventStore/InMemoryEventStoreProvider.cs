/*
 * Holds persisted events in a concurrent dictionary keyed by sequence number, capped at
 * MaxCapacity by evicting the lowest numbers after each save. Reads return stored events in key
 * order, and a requested number that is no longer present is answered with a serialized
 * MissingPlaybackEvent instead of being skipped. Only the read position lives in the database, in
 * ACT_ViewsPosition, and a gauge reports how many events are held.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DapperV2;
using Evolution.Platform.Core.Metrics;
using ZALTEVAN.Core.Logging;
using JalveTix.DataStream;
using JalveTix.Types.Data.MsSql;

namespace Evolution.Hubs.EventStore
{
    public class InMemoryEventStoreProvider : IEventStorePersistenceProvider
    {
        private static readonly System.Text.Encoding DefaultEncoding = System.Text.Encoding.UTF8;

        private readonly ILogger _logger;

        private readonly SequenceNumberGenerator _sequenceNumberGenerator;
            
        private IMetrics _metrics;

        private ConcurrentDictionary<long,PersistenceEvent> _dict;

        private IDbContextFactory _dbContextFactory;

        private string _collectionName;


        public int MaxCapacity { get; protected set; }
            
        public InMemoryEventStoreProvider(IDbContextFactory dbContextFactory,string collectionName, int max_bufer_size, ILogger logger, IMetrics metrics)
        {
            _metrics  = metrics;
            _logger = logger;
            MaxCapacity = max_bufer_size;
                
            _collectionName = collectionName;
            _dbContextFactory = dbContextFactory;
            _sequenceNumberGenerator = new SequenceNumberGenerator();
            _dict=new ConcurrentDictionary<long, PersistenceEvent>();

           // The gauge callback returns the current dictionary count.
           double count_f() => _dict.Count; 
            
           metrics.Context("in-memory-event-store").CreateGauge("storage-count",count_f);
           InitCurrentPosition(_collectionName);

        }

        public IEnumerable<PersistenceEvent> ReadSpecificEvents(IEnumerable<long> global_seq_nos)
        {
           // Yields lazily, in request order, and duplicates in the request yield duplicates;
           // requesting 7 after 7 was evicted returns a placeholder with SeqNo 7.
           foreach( var seqNo in global_seq_nos)
            {
             PersistenceEvent evt;
             var res = _dict.TryGetValue(seqNo, out evt);
             if(res)
                yield return evt;
             else
             {
               var missing_evt = new MissingPlaybackEvent(seqNo);
               yield return new PersistenceEvent()
               {
                   SeqNo =seqNo,
                   Body = EventStoreProvider.Serialize(missing_evt).Body
               };
               }
            } 
        }

        public IEnumerable<PersistenceEvent> Read(long lastSeqNo, int max_responses)
        {
            // Snapshots the keys, sorts them ascending, keeps those above lastSeqNo and takes
            // max_responses; keys 3, 5, 9 with lastSeqNo 4 and max_responses 1 yield only 5.
            var next_seqnos = _dict.Keys.OrderBy(it => it).Where(seq => seq > lastSeqNo).Take(max_responses);
            foreach(var seqno in next_seqnos)
            {
                PersistenceEvent evt;
                var getRes = _dict.TryGetValue(seqno, out evt);
                if(getRes)
                    yield return evt;
                else
                {
                    // A key can be evicted between the snapshot and the lookup, so its slot is
                    // filled with a placeholder rather than dropped.
                    var missing_evt = new MissingPlaybackEvent(seqno);
                    yield return new PersistenceEvent()
                    {
                        SeqNo =seqno,
                        Body = EventStoreProvider.Serialize(missing_evt).Body
                    };
                }
            }
        }

        public void Dispose()
        {
             
        }

        public async Task Save(IEnumerable<PersistenceEvent> events)
        {
                foreach (var item in events)
                {
                    // A repeated SeqNo replaces the earlier event.
                    _dict.AddOrUpdate(item.SeqNo, item, (k, v) => item);
                }

                    // Evicts the smallest keys until the cap holds: MaxCapacity 3 with keys 1 to 5
                    // removes 1 and then 2. A cap of 0 leaves the store empty after every save.
                    while(_dict.Count > this.MaxCapacity)
                    {
                     long key_for_delete = _dict.Keys.Min();
                     PersistenceEvent removed;
                     _dict.TryRemove(key_for_delete, out removed);
                    }
        }

        private void SaveCurrentPosition(string name, long position)
        {
         using (var ctx = _dbContextFactory.CreateDbContext())
             {
                 ctx.Execute($"update ACT_ViewsPosition set Position=@POSITION where Id=@ID",new {POSITION=position, ID=name});
             }
        }

        /// <summary>
        /// Creates the position row at 0 only when it is missing, so GetLastCommitedPosition then
        /// reads an actual row.
        /// </summary>
        private void InitCurrentPosition(string name)
        {
            using (var ctx =_dbContextFactory.CreateDbContext())
            {
              var rows =  ctx.Query<long?>($"select Position from ACT_ViewsPosition where Id=@ID", new {ID = name}).ToList();
              if(rows.Any())
                return;
              ctx.Execute($"insert into ACT_ViewsPosition (id,Position) values(@ID,0) ",new {ID = name});
            }
        }

        public long GetLastCommitedPosition()
        {
            using (var ctx = _dbContextFactory.CreateDbContext())
                {
                    // Yields 0 if the row is absent.
                    long pos = ctx.Query<long>($"select Position from ACT_ViewsPosition where Id=@ID", new {ID = _collectionName}).FirstOrDefault();
                    return pos;
                }
        }

    }
}
