/*
 * Defines the message pair for removing an interaction from a queue. The request carries a
 * disposition code and an interaction id, and the response returns a result code with a cause code
 * and text.
 */
using System;

namespace Evolution.Queues.V1
{
  public class DeQueueResponse
  {
    public Int32 Result { get; set; }
    public Int32 CauseCode { get; set; }
    public String CauseText { get; set; }
  }

  public class DeQueueRequest
  {
    public Int64 DispositionCode { get; set; }
    public Int64 InteractionId { get; set; }
  }
}
