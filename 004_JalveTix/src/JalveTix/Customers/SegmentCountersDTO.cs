/*
 * Holds six per-segment counters keyed by segment id, and doubles as its own EqualityComparer so
 * an instance can be handed to collections that take a comparer. The + and - operators combine
 * counter vectors field by field into a new object, taking SegmentId from the left operand. The
 * 0/1 vectors from GetSegmentCounters are added to or removed from totals this way. Equality
 * compares the id and all six counts.
 */
using System.Collections.Generic;

namespace JalveTix.Customers
{
    public class SegmentCountersDTO : EqualityComparer<SegmentCountersDTO>
    {

        public long SegmentId { get; set; }

        public int NoPlanCount { get; set; }

        public int SysPlanCount { get; set; }

        public int AgPlanCount { get; set; }

        public int ClosedByUserCount { get; set; }

        public int ClosedBySysCount { get; set; }

        public int PausedByUserCount { get; set; }

        public SegmentCountersDTO(){}
        /// <summary>
        /// The other instance must not be null; all fields are value types, so the copy shares
        /// nothing with the source.
        /// </summary>
        public SegmentCountersDTO(SegmentCountersDTO other)
        {
            SegmentId = other.SegmentId;
            NoPlanCount = other.NoPlanCount;
            SysPlanCount = other.SysPlanCount;
            AgPlanCount = other.AgPlanCount;
            ClosedByUserCount = other.ClosedByUserCount;
            ClosedBySysCount = other.ClosedBySysCount;
            PausedByUserCount = other.PausedByUserCount;
        }

        /// <summary>
        /// Example: SegmentId 7 with NoPlan 3 plus a vector with SegmentId 9 and NoPlan 1 gives
        /// SegmentId 7, NoPlan 4, because the rhs id is not compared. The result is always a plain
        /// SegmentCountersDTO, so properties of derived types are not carried over.
        /// </summary>
        public static SegmentCountersDTO operator+(SegmentCountersDTO lhs, SegmentCountersDTO rhs) 
        {
            var result = new SegmentCountersDTO();
            result.SegmentId = lhs.SegmentId;
            result.NoPlanCount = lhs.NoPlanCount + rhs.NoPlanCount;
            result.SysPlanCount = lhs.SysPlanCount + rhs.SysPlanCount;
            result.AgPlanCount = lhs.AgPlanCount + rhs.AgPlanCount;
            result.ClosedByUserCount = lhs.ClosedByUserCount + rhs.ClosedByUserCount;
            result.ClosedBySysCount = lhs.ClosedBySysCount + rhs.ClosedBySysCount;
            result.PausedByUserCount = lhs.PausedByUserCount + rhs.PausedByUserCount;
            return result;
        }

        /// <summary>
        /// Results go below zero when rhs holds more than lhs in a field.
        /// </summary>
        public static SegmentCountersDTO operator- (SegmentCountersDTO lhs, SegmentCountersDTO rhs)
        {
            var result = new SegmentCountersDTO();
            result.SegmentId = lhs.SegmentId;
            result.NoPlanCount = lhs.NoPlanCount - rhs.NoPlanCount;
            result.SysPlanCount = lhs.SysPlanCount - rhs.SysPlanCount;
            result.AgPlanCount = lhs.AgPlanCount - rhs.AgPlanCount;
            result.ClosedByUserCount = lhs.ClosedByUserCount - rhs.ClosedByUserCount;
            result.ClosedBySysCount = lhs.ClosedBySysCount - rhs.ClosedBySysCount;
            result.PausedByUserCount = lhs.PausedByUserCount - rhs.PausedByUserCount;
            return result;
        }

        public override string ToString()
        {
            return string.Format(
                    "SegmentId:{0} no-plan:{1}, ps:{2}, pa:{3}, closed-usr:{4} closed-sys:{5} pau-usr:{6}",
                    SegmentId,
                    NoPlanCount,
                    SysPlanCount,
                    AgPlanCount,
                    ClosedByUserCount,
                    ClosedBySysCount,
                    PausedByUserCount
                    );
        }

       // Equality support
        public override bool Equals(SegmentCountersDTO x, SegmentCountersDTO y)
        {
            // Two nulls are equal and a single null is unequal, so the field comparison below
            // never sees null.
            if (x == null && y == null)
                return true;
            else if (x == null || y == null)
                return false;

            return (x.SegmentId == y.SegmentId)
                && (x.NoPlanCount == y.NoPlanCount)
                && (x.SysPlanCount == y.SysPlanCount)
                && (x.AgPlanCount == y.AgPlanCount)
                && (x.ClosedByUserCount == y.ClosedByUserCount)
                && (x.ClosedBySysCount == y.ClosedBySysCount)
                && (x.PausedByUserCount == y.PausedByUserCount);
        }

        public override int GetHashCode(SegmentCountersDTO x)
        {
            // The weighted sum is computed as a long, because SegmentId is long, and then hashed.
            // Equal objects always hash alike, but different ones can collide: NoPlan 5 with
            // SysPlan 0 and NoPlan 0 with SysPlan 3 both add 15. A null argument throws.
            return (   x.SegmentId 
                    + 3   * x.NoPlanCount 
                    + 5   * x.SysPlanCount 
                    + 7   * x.AgPlanCount 
                    + 11  * x.ClosedByUserCount 
                    + 13  * x.ClosedBySysCount 
                    + 19  * x.PausedByUserCount).GetHashCode();
        }
    }
}
