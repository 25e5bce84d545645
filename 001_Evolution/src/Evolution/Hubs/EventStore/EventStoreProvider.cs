/*
 * Reads events from the ACT_STORE table and keeps named read positions in the ACT_ViewsPosition
 * table, opening a new database context from the factory for every call. The constructor makes
 * sure a position row exists for the collection name before any read. Read pages forward by global
 * sequence number, and ReadSpecificEvents fetches chosen numbers. The static Serialize and
 * Deserialize pair converts objects to and from UTF-8 JSON bytes that carry .NET type names.
 * Appending events is not supported here.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using DapperV2;
using Evolution.Platform.Core.Metrics;
using ZALTEVAN.Core.Logging;
using Newtonsoft.Json;

namespace Evolution.Hubs.EventStore
{
    public class EventStoreProvider : IEventStorePersistenceProvider, IEventStorePositionsPersistenceProvider
    {
        private static readonly Encoding DefaultEncoding = Encoding.UTF8;

        /// <summary>
        /// Decoding reads $type hints only where the JSON carries them, so payloads from Serialize
        /// get their original types back.
        /// </summary>
        private static readonly JsonSerializerSettings DecodingSettings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto
        };

        /// <summary>
        /// Writes a $type entry for every object and collection, which the decoding settings and
        /// the instance Deserialize rely on to rebuild concrete types.
        /// </summary>
        private static readonly JsonSerializerSettings EncodingSettings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.All
        };
        private readonly ILogger _logger;

        private readonly SequenceNumberGenerator _sequenceNumberGenerator;
            
        private IMetrics _metrics;

        private IDbContextFactory _dbContextFactory;

        private string _collectionName;

        private readonly ConcurrentBag<string> _indexedPaths = new ConcurrentBag<string>();
            
        public EventStoreProvider(IDbContextFactory dbContextFactory,string collectionName, ILogger logger, IMetrics metrics)
        {
            _metrics  = metrics;
            _logger = logger;
            _collectionName = collectionName;
            _dbContextFactory = dbContextFactory;
            _sequenceNumberGenerator = new SequenceNumberGenerator();
            InitCurrentPosition(_collectionName);
        }

        public IEnumerable<JalveTix.DataStream.PersistenceEvent> ReadSpecificEvents(IEnumerable<long> global_seq_nos)
        {
            using(var ctx =_dbContextFactory.CreateDbContext())
            {
               // Each matching row becomes a PersistenceEvent with only SeqNo and Body set; Meta
               // stays unset here, unlike in Read. The list is built before the context is
               // disposed.
               return ctx.Query<JalveTix.Types.Data.MsSql.ACT_STORE>("select * from ACT_STORE where globSeqNo in (@GLOBSEQNO) ",new {GLOBSEQNO=global_seq_nos})
                    .Select(evt =>
                    {
                        var ev = new JalveTix.DataStream.PersistenceEvent()
                        {
                          SeqNo = evt.GlobSeqNo,
                          Body = evt.Data
                        };
                        return ev;
                    }).ToList();
            }
        }

        public IEnumerable<JalveTix.DataStream.PersistenceEvent> Read(long lastSeqNo, int max_responses)
        {
            using(var ctx = _dbContextFactory.CreateDbContext())
            {
                // Returns at most max_responses rows with globSeqNo strictly above lastSeqNo,
                // ordered by Id; lastSeqNo 100 with max_responses 50 yields up to 50 events after
                // 100. globSeqNo is converted to bigint to map onto the long SeqNo.
                var list = ctx.Query<JalveTix.Types.Data.MsSql.ACT_STORE>(
                    $@"
select top (@MAXRESPONSES) 
  Id, 
  BatchId, 
  AggId, 
  SeqNo, 
  CONVERT(bigint,[globSeqNo]) as [globSeqNo],
  Meta, 
  Data 
from dbo.ACT_STORE s where s.globSeqNo > @LASTSEQNO 
order by id ASC", new {LASTSEQNO = lastSeqNo, MAXRESPONSES = max_responses}).Select(evt =>
                    {
                        // Meta holds JSON that is parsed into Metadata and then cast to a string
                        // dictionary for the event.
                        var meta = JsonConvert.DeserializeObject<JalveTix.Types.Data.MsSql.Metadata>(evt.Meta);
                        var event_res= new JalveTix.DataStream.PersistenceEvent()
                    {
                        SeqNo = evt.GlobSeqNo, 
                        Body = evt.Data,
                        Meta = (Dictionary<string, string>)meta
                    };
                        return event_res;
                    });
                // ToList runs the query and projection while the context is still open; the lazy
                // sequence would otherwise be enumerated after disposal.
                return list.ToList();
            }
        }

        public async Task<long?> ReadLastPosition(string name)
        {
            using (var connection = _dbContextFactory.CreateDbContext())
            {
               // Returns null when no row has this Id; the query runs synchronously, so the
               // returned task is already complete.
               var last_position = connection.Query<long?>($"select top 1 Position from dbo.ACT_ViewsPosition where Id = @ID ", new { ID = name }).FirstOrDefault();
               var last_position_res = await Task.FromResult(last_position);
               return last_position_res;
            }
        }

        public async Task<int> SaveLastCommitedPosition(string name, long pos)
        {
            using (var connection = _dbContextFactory.CreateDbContext())
            {
                // MERGE updates the Position of an existing row or inserts one, so repeated calls
                // for one name keep a single row; ID2 and Position2 carry the same name and pos
                // for the insert branch.
                var sql = $@"
MERGE [ACT_ViewsPosition] AS T

USING (VALUES (@ID)) AS S(Id) ON T.Id = S.Id

WHEN MATCHED THEN
    UPDATE SET [Position] = @Position 

WHEN NOT MATCHED THEN
    INSERT ( [Id], [Position] ) VALUES ( @ID2, @Position2 )
;";
                var effected_rows = connection.Execute(sql,new {ID = name, Position = pos,ID2 = name,Position2 = pos});
                var effected_rows_res = await Task.FromResult(effected_rows);
                return effected_rows_res;
            }
        }

        public JalveTix.Types.Data.MsSql.DomainEvent Deserialize(byte[] data, JalveTix.Types.Data.MsSql.Metadata meta)
        {
            // The body is decoded as UTF-8 and deserialized with full type-name handling, so the
            // JSON itself must name a DomainEvent type.
            var bodyStr = DefaultEncoding.GetString(data);
            var serializerSettings = new JsonSerializerSettings()
            {
                TypeNameHandling = TypeNameHandling.All,
                Formatting = Newtonsoft.Json.Formatting.Indented
            };
            try
            {
                var obj = JsonConvert.DeserializeObject(bodyStr, serializerSettings);
                var evt = (JalveTix.Types.Data.MsSql.DomainEvent) obj;
                evt.Meta = meta;
                return evt;
            }
            catch (Exception ex)
            {
                // Parse errors, a JSON type that is not a DomainEvent, and a null result (which
                // fails on the Meta assignment) all end here, wrapped with the raw text and the
                // metadata.
                throw new Exception(
                    $"Could not deserialize JSON text '{bodyStr}' into proper DomainEvent! (headers: {meta})", ex);
            }
        }

        public void Dispose()
        {
           
        }

        public Task Save(IEnumerable<JalveTix.DataStream.PersistenceEvent> events)
        {
            throw new NotSupportedException();
        }

        public static object Deserialize(byte[] it) {
            var serialized = Encoding.UTF8.GetString(it);
            return JsonConvert.DeserializeObject(serialized, DecodingSettings);
        }

        /// <summary>
        /// Body is UTF-8 JSON with type names on all objects; no other EventToSave field is set.
        /// </summary>
        public static EventToSave Serialize(object o) {
            var serialized = JsonConvert.SerializeObject(o, EncodingSettings);
            var buf = Encoding.UTF8.GetBytes(serialized);
            var item = new EventToSave() {
                Body = buf    
            };
            return item;
        }

        public long GetLastCommitedPosition()
        {
            using (var ctx = _dbContextFactory.CreateDbContext())
                {
                    // Returns 0 when the row is missing, because FirstOrDefault on long yields its
                    // default.
                    long pos = ctx.Query<long>($"select Position from ACT_ViewsPosition where Id=@ID", new {ID = _collectionName}).FirstOrDefault();
                    return pos;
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
        /// Inserts a row with Position 0 only when none exists for name; an existing position is
        /// left untouched.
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

    }
}
