/*
 * Result and agent status codes for the backplane. SUCESS takes the implicit value one, and the
 * statuses group by tens: idle is 1, busy is 20 to 23, waiting is 30 to 32 and paused is 40.
 */
namespace Evolution.Hubs.Backplane
{
    public enum EResult
    {
        FAILURE = 0,
        SUCESS
    }

    public enum EAgentStatus
    {
        NULL = 0,
        LOGGED_IN_IDLE = 1,
        BUSY_IN_CALL = 20,
        BUSY_PREVIEW = 21,
        BUSY_AFTER_CALL_WORK = 22,
        BUSY_OTHER = 23,
        WAITING = 30,
        WAITING_OUTBOUND = 31,
        WAITING_INBOUND = 32,
        PAUSED = 40
    }
}
