/*
 * Holds per-skill outbound counters for one campaign segment. It extends the segment counters with
 * three more counts, which only include activities whose segment passed a status test in
 * GetOutboundSkillCounters. That extension method turns one activity into a 0/1 vector of these
 * counts. The + and - operators then add or subtract every count field by field, while campaign,
 * skill, skill attribute and segment are taken from the left operand.
 */
using System;

namespace JalveTix.Customers
{
    public class OutboundSkillCountersDTO : SegmentCountersDTO, IHaveCampaignId
    {
        public long CampaignId { get; set; }
        public Nullable<long> SkillId { get; set; }
        public string SkillAttribute { get; set; }
        /// <summary>
        /// For any single activity these are a subset of the matching plan counts, because they
        /// need the same list and status tests plus the segment status test.
        /// </summary>
        public int NoPlanInActiveSegmentCount { get; set; }
        public int SysPlanInActiveSegmentCount { get; set; }
        public int AgPlanInActiveSegmentCount { get; set; }

        public OutboundSkillCountersDTO()
            : base()
        { }

        /// <summary>
        /// Copies every field itself and calls only the parameterless base constructor, so any
        /// counter added to SegmentCountersDTO must also be copied here.
        /// </summary>
        public OutboundSkillCountersDTO(OutboundSkillCountersDTO other)
        {
            this.CampaignId = other.CampaignId;
            this.SkillId = other.SkillId;
            this.SkillAttribute = other.SkillAttribute;
            this.SegmentId = other.SegmentId;
            this.NoPlanCount = other.NoPlanCount;
            this.SysPlanCount = other.SysPlanCount;
            this.AgPlanCount = other.AgPlanCount;
            this.ClosedByUserCount = other.ClosedByUserCount;
            this.ClosedBySysCount = other.ClosedBySysCount;
            this.PausedByUserCount = other.PausedByUserCount;
            this.NoPlanInActiveSegmentCount = other.NoPlanInActiveSegmentCount;
            this.SysPlanInActiveSegmentCount = other.SysPlanInActiveSegmentCount;
            this.AgPlanInActiveSegmentCount = other.AgPlanInActiveSegmentCount;
        }

        
        /// <summary>
        /// Identity fields come from lhs only; rhs's campaign, skill and segment are neither used
        /// nor checked. Example: lhs NoPlan 5 and AgPlanInActiveSegment 2 plus rhs NoPlan 1 and
        /// AgPlanInActiveSegment 1 gives 6 and 3. Both operands must be non-null, and a new object
        /// is returned, leaving both unchanged.
        /// </summary>
        public static OutboundSkillCountersDTO operator+(OutboundSkillCountersDTO lhs, OutboundSkillCountersDTO rhs) 
        {
            var result = new OutboundSkillCountersDTO();
            result.CampaignId = lhs.CampaignId;
            result.SkillId = lhs.SkillId;
            result.SkillAttribute = lhs.SkillAttribute;
            result.SegmentId = lhs.SegmentId;
            result.NoPlanCount = lhs.NoPlanCount + rhs.NoPlanCount;
            result.SysPlanCount = lhs.SysPlanCount + rhs.SysPlanCount;
            result.AgPlanCount = lhs.AgPlanCount + rhs.AgPlanCount;
            result.ClosedByUserCount = lhs.ClosedByUserCount + rhs.ClosedByUserCount;
            result.ClosedBySysCount = lhs.ClosedBySysCount + rhs.ClosedBySysCount;
            result.PausedByUserCount = lhs.PausedByUserCount + rhs.PausedByUserCount;

            result.NoPlanInActiveSegmentCount = lhs.NoPlanInActiveSegmentCount + rhs.NoPlanInActiveSegmentCount;
            result.SysPlanInActiveSegmentCount = lhs.SysPlanInActiveSegmentCount + rhs.SysPlanInActiveSegmentCount;
            result.AgPlanInActiveSegmentCount = lhs.AgPlanInActiveSegmentCount + rhs.AgPlanInActiveSegmentCount;
            
            return result;
        }

        /// <summary>
        /// Mirrors + with subtraction and lhs identity; results can go negative, e.g. NoPlan 0
        /// minus a vector with NoPlan 1 gives -1.
        /// </summary>
        public static OutboundSkillCountersDTO operator- (OutboundSkillCountersDTO lhs, OutboundSkillCountersDTO rhs)
        {
            var result = new OutboundSkillCountersDTO();
            result.CampaignId = lhs.CampaignId;
            result.SkillId = lhs.SkillId;
            result.SkillAttribute = lhs.SkillAttribute;
            result.SegmentId = lhs.SegmentId;
            result.NoPlanCount = lhs.NoPlanCount - rhs.NoPlanCount;
            result.SysPlanCount = lhs.SysPlanCount - rhs.SysPlanCount;
            result.AgPlanCount = lhs.AgPlanCount - rhs.AgPlanCount;
            result.ClosedByUserCount = lhs.ClosedByUserCount - rhs.ClosedByUserCount;
            result.ClosedBySysCount = lhs.ClosedBySysCount - rhs.ClosedBySysCount;
            result.PausedByUserCount = lhs.PausedByUserCount - rhs.PausedByUserCount;

            result.NoPlanInActiveSegmentCount = lhs.NoPlanInActiveSegmentCount - rhs.NoPlanInActiveSegmentCount;
            result.SysPlanInActiveSegmentCount = lhs.SysPlanInActiveSegmentCount - rhs.SysPlanInActiveSegmentCount;
            result.AgPlanInActiveSegmentCount = lhs.AgPlanInActiveSegmentCount - rhs.AgPlanInActiveSegmentCount;

            return result;
        }
     
        /// <summary>
        /// Prints the skill and the six base counts only; campaign, segment and the three
        /// active-segment counts are left out.
        /// </summary>
        public override string ToString()
        {
            return string.Format(
                    "Skill:{0} no-plan:{1}, ps:{2}, pa:{3}, closed-usr:{4} closed-sys:{5} pau-usr:{6}",
                    SkillId,
                    NoPlanCount,
                    SysPlanCount,
                    AgPlanCount,
                    ClosedByUserCount,
                    ClosedBySysCount,
                    PausedByUserCount
                    );
        }
    }
}
