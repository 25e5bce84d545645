/*
 * Converts one customer activity into a SegmentCountersDTO whose counts are each 0 or 1, so it can
 * be added to or subtracted from running segment totals with the DTO's operators. Also declares a
 * counters subclass that adds a sequence number.
 */
using JalveTix.Types.Data.MsSql;
using System.Collections.Generic;

namespace JalveTix.Customers
{
    public static class SegmentCountersExtensions
    {
        public static SegmentCountersDTO
        GetSegmentCounters(this CustomerActivity change)
        {
            var result = new SegmentCountersDTO();
            // A null segment id maps to segment 0.
            result.SegmentId = change.SegmentId.GetValueOrDefault();
            // Plan counts need both the list and a status of InQueue or NoPlan. For example, an
            // activity on ListSystemPlan with status InQueue gives SysPlanCount 1 and the other
            // two plan counts 0. A Paused activity on any list only sets PausedByUserCount.
            result.NoPlanCount =
                ((change.List == CustomerBase.ListTypeEnum.ListNoPlan &&
                  (change.Status == CustomerActivity.StatusEnum.InQueue
                   || change.Status == CustomerActivity.StatusEnum.NoPlan)) ? 1 : 0);
            result.SysPlanCount =
                ((change.List == CustomerBase.ListTypeEnum.ListSystemPlan &&
                  (change.Status == CustomerActivity.StatusEnum.InQueue
                   || change.Status == CustomerActivity.StatusEnum.NoPlan)) ? 1 : 0);
            result.AgPlanCount =
                ((change.List == CustomerBase.ListTypeEnum.ListAgentPlan &&
                  (change.Status == CustomerActivity.StatusEnum.InQueue
                   || change.Status == CustomerActivity.StatusEnum.NoPlan)) ? 1 : 0);
            result.PausedByUserCount = change.Status == CustomerActivity.StatusEnum.Paused ? 1 : 0;
            result.ClosedByUserCount = change.Status == CustomerActivity.StatusEnum.ClosedByUser ? 1 : 0;
            result.ClosedBySysCount =
                (change.Status == CustomerActivity.StatusEnum.ClosedBySYS
                 || change.Status == CustomerActivity.StatusEnum.ClosedByBLACKLIST
                 || change.Status == CustomerActivity.StatusEnum.ClosedByCAMPAIGNSTATUS)
                    ? 1
                    : 0;
            return result;
        }
    }

    // Este mecanismo no es concurrente y requiere sincronizacion MANUAL  (UNIQUE SEQUENCE NUMBER)
    public class SegmentCountersDTOWithSeqNum : SegmentCountersDTO
    {
        /// <summary>
        /// The base operators return a plain SegmentCountersDTO, so this number is lost whenever
        /// instances are added or subtracted.
        /// </summary>
        public long SEQNO { get; set; }
    }

}
