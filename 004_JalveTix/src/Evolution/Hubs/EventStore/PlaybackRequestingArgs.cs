/*
 * Argument types for playback requests: one carries a single current sequence number, the other an
 * array of event numbers; both are set only through their constructors.
 */
namespace Evolution.Hubs.EventStore
{
  public class RequestPlaybackArgs
  {
    public RequestPlaybackArgs(long currentSeqNo)
    {
      CurrentSeqNo = currentSeqNo;
    }
    public long CurrentSeqNo { get; protected set; }
  }

  public class RequestSpecificEventsArgs
  {
    public RequestSpecificEventsArgs(long[] eventNumbers)
    {
      EventNumbers = eventNumbers;
    }
    public long[] EventNumbers { get; protected set; }
  }
}
