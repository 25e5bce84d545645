/*
 * Batch of events to write, each a metadata string map plus a raw byte body; the constructors
 * never leave Events null.
 */
using System.Collections.Generic;
using System.Linq;

namespace Evolution.Hubs.EventStore
{
  public class EventBatchToSave
  {
    public List<EventToSave> Events { get; set; }

    public EventBatchToSave()
    {
      Events = new List<EventToSave>();
    }
    public EventBatchToSave(params EventToSave[] events)
    {
      // ToList builds a new list, so later changes to the passed array do not reach the batch.
      Events = events.ToList();
    }
    public EventBatchToSave(IEnumerable<EventToSave> events)
    {
      Events = events.ToList();
    }
  }
  public class EventToSave
  {
    public Dictionary<string, string> Meta { get; set; }
    public byte[] Body { get; set; }
  }
}
