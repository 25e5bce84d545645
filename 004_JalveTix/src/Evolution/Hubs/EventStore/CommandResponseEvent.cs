/*
 * Event answering a sent command, keyed by a sequence number. The parameterless constructor
 * defaults to a new correlation GUID, the PING command and the current UTC time. The other
 * constructors chain through it before overwriting fields.
 */
namespace Evolution.Hubs.EventStore
{
   using System;
  
    public class CommandResponseEvent 
    {
        public long SeqNo { get; set; }
		public string CorrelationId { get; set; }
		public SendCommandArgs.ECommandType ECommand { get; set; }
		public DateTime SendTimeUTC { get; set; }

		public CommandResponseEvent()
		{
			this.CorrelationId = Guid.NewGuid().ToString();
			this.ECommand = SendCommandArgs.ECommandType.PING;
			this.SendTimeUTC = DateTime.UtcNow;
		}

        public CommandResponseEvent(long seqNo)
            : this()
        {
            this.SeqNo = seqNo;
        }

        /// <summary>
        /// Copies the correlation id, send time and command type from cmd, replacing all three
        /// defaults, so the event pairs with the command it answers.
        /// </summary>
        public CommandResponseEvent(long seqNo, SendCommandArgs cmd)
            : this()
        {
            this.SeqNo = seqNo;
            this.CorrelationId = cmd.CorrelationId;
            this.SendTimeUTC = cmd.SendTimeUTC;
            this.ECommand = cmd.ECommand;
        }

        public string ToString()
		{
            return string.Format("CommandResponseEvent {0}, {1}, {2}, {3}", this.CorrelationId, this.SendTimeUTC, this.SeqNo, this.ECommand.ToString());
		}
    }
}
