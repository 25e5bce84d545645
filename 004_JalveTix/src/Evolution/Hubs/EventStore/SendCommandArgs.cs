/*
 * Command message stamped with a fresh GUID correlation id and a UTC send time; the command
 * defaults to PING unless one is given.
 */
using System;

namespace Evolution.Hubs.EventStore
{
  public class SendCommandArgs
  {
    public enum ECommandType
    {
      GIVE_ME_FIRST_SEQNO = 1,
      /// <summary>
      /// PING gets the value 2 by implicit increment from GIVE_ME_FIRST_SEQNO.
      /// </summary>
      PING
    }

    public string CorrelationId { get; set; }
    public ECommandType ECommand { get; set; }
    public DateTime SendTimeUTC { get; set; }

    public SendCommandArgs()
    {
      CorrelationId = Guid.NewGuid().ToString();
      ECommand = ECommandType.PING;
      SendTimeUTC = DateTime.UtcNow;
    }
    public SendCommandArgs(ECommandType command)
      : this()
    {
      ECommand = command;
    }
    public string ToString()
    {
      return string.Format("SendCommandArgs {0}, {1}, {2}", CorrelationId, SendTimeUTC, ECommand.ToString());
    }
  }
}
