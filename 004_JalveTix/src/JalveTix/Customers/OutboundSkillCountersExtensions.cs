using JalveTix.Types.Data.MsSql;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalveTix.Customers
{
    public static class OutboundSkillCountersExtensions
    {
       /// <summary>
       /// Turns one activity change into a 0/1 counter vector for the given skill, so it can be
       /// added to or subtracted from running totals. activesegment is the status of the
       /// activity's segment (SegmentDTO.StatusEnum).
       /// </summary>
       public static OutboundSkillCountersDTO 
       GetOutboundSkillCounters(this CustomerActivity change, Nullable<long> skillId, int activesegment)
       {
            // UNA pata - UN skill verificado
            var result = new OutboundSkillCountersDTO();
            result.SkillId = skillId;
            result.CampaignId = change.CampaignId;
            // A change with no segment is counted under segment 0.
            result.SegmentId = change.SegmentId.GetValueOrDefault();
            result.SkillAttribute = change.RequiredSkillAttribute; 
            // Queremos estadisticas de cuantos noplan, systemplan, agplan, y paused segun el skill
            result.NoPlanCount =
                ((change.List == CustomerBase.ListTypeEnum.ListNoPlan &&
                  (change.Status == CustomerActivity.StatusEnum.InQueue
                   || change.Status == CustomerActivity.StatusEnum.NoPlan))
                 ? 1
                 : 0);

            // Uses the same list and status test as NoPlanCount, plus a test on the segment status.
            result.NoPlanInActiveSegmentCount =
               ((change.List == CustomerBase.ListTypeEnum.ListNoPlan &&
                  (change.Status == CustomerActivity.StatusEnum.InQueue
                   || change.Status == CustomerActivity.StatusEnum.NoPlan) && activesegment == SegmentDTO.StatusEnum.Active
                 )
                 ? 1
                 : 0);


            result.SysPlanCount =
                ((change.List == CustomerBase.ListTypeEnum.ListSystemPlan &&
                  (change.Status == CustomerActivity.StatusEnum.InQueue
                   || change.Status == CustomerActivity.StatusEnum.NoPlan))
                 ? 1
                 : 0);

            result.SysPlanInActiveSegmentCount =
               ((change.List == CustomerBase.ListTypeEnum.ListSystemPlan &&
                  (change.Status == CustomerActivity.StatusEnum.InQueue
                   || change.Status == CustomerActivity.StatusEnum.NoPlan) && activesegment == SegmentDTO.StatusEnum.Active
                 )
                 ? 1
                 : 0);


            result.AgPlanCount =
                ((change.List == CustomerBase.ListTypeEnum.ListAgentPlan &&
                  (change.Status == CustomerActivity.StatusEnum.InQueue
                   || change.Status == CustomerActivity.StatusEnum.NoPlan))
                 ? 1
                 : 0);

            result.AgPlanInActiveSegmentCount =
               ((change.List == CustomerBase.ListTypeEnum.ListAgentPlan &&
                  (change.Status == CustomerActivity.StatusEnum.InQueue
                   || change.Status == CustomerActivity.StatusEnum.NoPlan) && activesegment.IsOneOf(SegmentDTO.StatusEnum.Active, 7) 
                 )
                 ? 1
                 : 0);
            // Paused and closed counts depend only on the status, not on the list. Status holds
            // one value, so at most one of these three can be 1.
            result.PausedByUserCount = change.Status == CustomerActivity.StatusEnum.Paused ? 1 : 0;
            result.ClosedByUserCount = change.Status == CustomerActivity.StatusEnum.ClosedByUser ? 1 : 0;
            // Three different system-side close reasons are folded into a single count.
            result.ClosedBySysCount =
                (change.Status == CustomerActivity.StatusEnum.ClosedBySYS
                 || change.Status == CustomerActivity.StatusEnum.ClosedByBLACKLIST
                 || change.Status == CustomerActivity.StatusEnum.ClosedByCAMPAIGNSTATUS)
                    ? 1
                    : 0;

            return result;
       }
    }

    // Esto no es para hacer Decoraciones de SegmentCountersDTO
    // functionality no lo veo como tal; la idea era no meter un monton of functionalidad
    // spesifica hacia outbound dentro del SegmentCountersDTO
        static class ExtensionMethods
    {
        /// <summary>
        /// True when the value equals any listed status. An empty list gives false.
        /// </summary>
        public static bool IsOneOf(this int my_state, params int[] segment_status)
        {
            return segment_status.Contains(my_state);
        }
    }
}
