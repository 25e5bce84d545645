/*
 * Records the hub caller's user, connection id and creation time for log entries.
 */
using System;

namespace Evolution.Hubs
{
  /// <summary>
  /// WebSocket Hub caller information, used in logging
  /// </summary>
  public class CallerInformation
  {
    public string User { get; set; }
    public string ConnectionId { get; set; }
    public DateTimeOffset UtcTime { get; set; }
    public CallerInformation()
    {
      // Both constructors stamp the UTC creation time, because the two-argument one chains to this
      // one.
      UtcTime = DateTimeOffset.UtcNow;
    }
    public CallerInformation(string user, string connection_id)
      : this()
    {
      User = user;
      ConnectionId = connection_id;
    }
  }
}
