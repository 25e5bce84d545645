/*
 * Constant message header names for audit copy time, handle time, handle queue and machine.
 */
namespace JalveTix.Platform.Messages
{
    public static class AuditHeaders
    {
        public const string AuditTime = "rbs2-audit-copytime";
        public const string HandleTime = "rbs2-audit-handletime";
        public const string HandleQueue = "rbs2-audit-handlequeue";
        public const string MachineName = "rbs2-audit-machine";
    }
}
