/*
 * Wraps another event store provider and, after each save, records the highest sequence number of
 * the saved batch as the position of the fixed name hubs.eventsource.inmemory. Reads and saves
 * pass straight to the wrapped provider; only position handling talks to the database.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DapperV2;
using Evolution.Platform.Core.Metrics;
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using JalveTix.DataStream;
using JalveTix.Types.Data.MsSql;

namespace Evolution.Hubs.EventStore
{
    public class InMemoryEventStoreProviderWithPersistenPosition : IEventStorePersistenceProvider
    {

        private readonly ILogger _logger;

        private IEventStorePersistenceProvider _real_provider;

        private IDbContextFactory _dbContextFactory;

        private string _collection_name;
        public InMemoryEventStoreProviderWithPersistenPosition(IEventStorePersistenceProvider real_provider, IDbContextFactory dbContextFactory,  ILogger logger)
        {
            _logger = logger;  
            _real_provider = real_provider;
            _dbContextFactory = dbContextFactory;
            _collection_name = "hubs.eventsource.inmemory";
            InitCurrentPosition(_collection_name);
        }

        public Task Save(IEnumerable<PersistenceEvent> events)
        {
            // The position is written in a continuation attached with Then to the wrapped save's
            // task.
            return this._real_provider.Save(events).Then(() => 
                  {
                      // The batch maximum overwrites the stored position without comparison: a
                      // stored 120 followed by a batch of 50 to 60 leaves 60. An empty batch makes
                      // Max throw, and events is enumerated again here after the wrapped save.
                      var max_seqno = events.Max(evt => evt.SeqNo);
                      _logger.Info("max seqno={0}", max_seqno);
                      SaveCurrentPosition(_collection_name, max_seqno);
                  }); 
        }

        /// <summary>
        /// Reads any named position, and 0 when no row exists.
        /// </summary>
        public long GetCurrentPosition(string name)
        {
            using (var ctx = _dbContextFactory.CreateDbContext())
                {
                    long pos = ctx.Query<long>($"select Position from ACT_ViewsPosition where Id=@ID", new {ID = name}).FirstOrDefault();
                    return pos;
                }
        }

        public IEnumerable<PersistenceEvent> Read(long lastSeqNo, int max_responses)
        {
            return _real_provider.Read(lastSeqNo, max_responses);
        }

        public IEnumerable<PersistenceEvent> ReadSpecificEvents(IEnumerable<long> missing_list)
        {
            return _real_provider.ReadSpecificEvents(missing_list);
        }


        /// <summary>
        /// Update only; the constructor's InitCurrentPosition creates the row this relies on.
        /// </summary>
        private void SaveCurrentPosition(string name, long position)
        {
         using (var ctx = _dbContextFactory.CreateDbContext())
             {
                 ctx.Execute($"update ACT_ViewsPosition set Position=@POSITION where Id=@ID",new {POSITION=position, ID=name});
             }
        }

        /// <summary>
        /// Inserts Position 0 only if no row exists, so an existing position is kept when a new
        /// instance starts.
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

        /// <summary>
        /// The wrapped provider is not disposed here.
        /// </summary>
        public void Dispose()
        {
          
        }

        /// <summary>
        /// Reads the position for hubs.eventsource.inmemory, and 0 if it is absent.
        /// </summary>
        public long GetLastCommitedPosition()
        {
             using (var ctx = _dbContextFactory.CreateDbContext())
                {
                    long pos = ctx.Query<long>($"select Position from ACT_ViewsPosition where Id=@ID", new {ID = _collection_name}).FirstOrDefault();
                    return pos;
                }
        }
    }
}
