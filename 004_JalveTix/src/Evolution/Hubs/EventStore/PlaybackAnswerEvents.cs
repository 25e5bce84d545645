using System.Collections.Generic;
using System.Linq;

namespace Evolution.Hubs.EventStore
{
  /// <summary>
  /// Message informing playback clients CurrentSeqNo of EventStore when their request for playback is readed.
  /// </summary>
  public class PlaybackStartedEvent
  {
    public long SeqNo { get; set; }
    public PlaybackStartedEvent() { }
    public PlaybackStartedEvent(long seqno)
    {
      SeqNo = seqno;
    }
  }
  /// <summary>
  /// Message contains pair of EventId & His body written in EventStore. Used in playback.
  /// </summary>
  public class PlaybackEventBatch
  {
    /// <summary>
    /// Copies the sequence into a list at construction, so later changes to the source are not
    /// seen.
    /// </summary>
    public PlaybackEventBatch(IEnumerable<PlaybackEvent> events) 
    {
      this.Events = events.ToList();
    }
    public List<PlaybackEvent> Events { get; protected set; }
  }

  /// <summary>
  /// Message informing playback clients about detected missing playback event in EventStore. Used in playback.
  /// </summary>
  public class MissingPlaybackEvent
  {
    public long SeqNo { get; set; }
    public MissingPlaybackEvent() { }
    public MissingPlaybackEvent(long missedSeqno)
    {
      SeqNo = missedSeqno;
    }
  }
  /// <summary>
  /// SeqNo is the event's position in the store. Body holds its serialized bytes.
  /// </summary>
  public class PlaybackEvent
  {
    public PlaybackEvent(long seqNo, byte[] body)
    {
      SeqNo = seqNo;
      Body = body;
    }
    public long SeqNo { get; protected set; }
    public byte[] Body { get; protected set; }
  }
}
