/*
 * Checks how customer activity turns into counters. An activity yields segment counters and
 * outbound skill counters that add and subtract field by field, and a segment row maps to a
 * segment DTO with its counters. Single-activity counters are summed and compared, so changing
 * which list and status feed which counter fails here.
 */
using JalveTix.Customers;
using JalveTix.Types.Data.MsSql;
using Xunit;

namespace Evolution.Tests.Types
{
    public class SegmentCountersTests
    {
        /// <summary>
        /// Every activity shares campaign 4, segment 2 and skill attribute "es", and only the list
        /// type and the status vary.
        /// </summary>
        static CustomerActivity Activity(int list, int status) =>
            new CustomerActivity { CampaignId = 4, SegmentId = 2, RequiredSkillAttribute = "es", List = list, Status = status };

        [Fact]
        public void Activity_changes_sum_into_segment_counters()
        {
            // Six activities are expected as one count in each of six counters: no plan, system
            // plan, agent plan, paused by user, closed by system for the blacklist close, and
            // closed by user.
            var total = Activity(CustomerBase.ListTypeEnum.ListNoPlan, CustomerActivity.StatusEnum.InQueue).GetSegmentCounters()
                        + Activity(CustomerBase.ListTypeEnum.ListSystemPlan, CustomerActivity.StatusEnum.NoPlan).GetSegmentCounters()
                        + Activity(CustomerBase.ListTypeEnum.ListAgentPlan, CustomerActivity.StatusEnum.InQueue).GetSegmentCounters()
                        + Activity(CustomerBase.ListTypeEnum.ListAgentPlan, CustomerActivity.StatusEnum.Paused).GetSegmentCounters()
                        + Activity(CustomerBase.ListTypeEnum.ListNoPlan, CustomerActivity.StatusEnum.ClosedByBLACKLIST).GetSegmentCounters()
                        + Activity(CustomerBase.ListTypeEnum.ListNoPlan, CustomerActivity.StatusEnum.ClosedByUser).GetSegmentCounters();

            var expected = new SegmentCountersDTO { SegmentId = 2, NoPlanCount = 1, SysPlanCount = 1, AgPlanCount = 1, PausedByUserCount = 1, ClosedBySysCount = 1, ClosedByUserCount = 1 };
            // The two-argument Equals compares the two DTOs it is given, and the total's text is
            // the failure message.
            Assert.True(expected.Equals(expected, total), total.ToString());

            var back = total - Activity(CustomerBase.ListTypeEnum.ListNoPlan, CustomerActivity.StatusEnum.ClosedByUser).GetSegmentCounters();
            Assert.Equal(0, back.ClosedByUserCount);
            // Subtraction is not clamped, so an empty DTO minus the total gives -1.
            Assert.Equal(-1, (new SegmentCountersDTO() - total).NoPlanCount);
            // An activity with no segment set gives segment id 0.
            Assert.Equal(0, new CustomerActivity { Status = CustomerActivity.StatusEnum.InQueue }.GetSegmentCounters().SegmentId);
        }

        /// <summary>
        /// Segment status 1 counts each plan in the active segment, and status 2 leaves those
        /// counts at 0.
        /// </summary>
        [Theory]
        [InlineData(1, 1)]
        [InlineData(2, 0)]
        public void Outbound_skill_counters_count_in_active_segment_only_when_it_is_active(int segmentStatus, int inActive)
        {
            var noPlan = Activity(CustomerBase.ListTypeEnum.ListNoPlan, CustomerActivity.StatusEnum.InQueue).GetOutboundSkillCounters(8, segmentStatus);
            var sysPlan = Activity(CustomerBase.ListTypeEnum.ListSystemPlan, CustomerActivity.StatusEnum.NoPlan).GetOutboundSkillCounters(8, segmentStatus);
            var agPlan = Activity(CustomerBase.ListTypeEnum.ListAgentPlan, CustomerActivity.StatusEnum.InQueue).GetOutboundSkillCounters(8, segmentStatus);
            // The sum keeps the skill id 8, the campaign and the attribute of its parts, as the
            // asserts below show.
            var total = noPlan + sysPlan + agPlan;

            Assert.Equal(8, total.SkillId);
            Assert.Equal(4, total.CampaignId);
            Assert.Equal("es", total.SkillAttribute);
            Assert.Equal(1, total.NoPlanCount);
            Assert.Equal(1, total.SysPlanCount);
            Assert.Equal(1, total.AgPlanCount);
            Assert.Equal(inActive, total.NoPlanInActiveSegmentCount);
            Assert.Equal(inActive, total.SysPlanInActiveSegmentCount);
            Assert.Equal(inActive, total.AgPlanInActiveSegmentCount);
            Assert.Equal(0, (total - agPlan).AgPlanInActiveSegmentCount);
            // The copy constructor keeps the in-active-segment counts.
            Assert.Equal(total.NoPlanInActiveSegmentCount, new OutboundSkillCountersDTO(total).NoPlanInActiveSegmentCount);
        }

        [Fact]
        public void Segment_row_maps_to_segment_dto()
        {
            // IdEstado 1 maps to Active, and a non-zero bDefault marks the segment as default.
            // With nPeso unset, the weight still reads 100.
            var dto = new tbSegmentos { IdSegmento = 2, IdCampanya = 4, Atributo_Segmento = "vip", NombreSegmento = "VIP", bDefault = 3, IdEstado = 1, nNoPlan = 5, nRecClosedBySys = 2 }.AsSegmentDTO();
            Assert.True(dto.IsDefault);
            Assert.Equal(100, dto.Weight);
            Assert.Equal(SegmentDTO.StatusEnum.Active, dto.Status);
            Assert.Equal("VIP", dto.Name);
            Assert.Equal(5, dto.SegmentCounters.NoPlanCount);
            Assert.Equal(2, dto.SegmentCounters.ClosedBySysCount);
            Assert.Equal(0, dto.SegmentCounters.AgPlanCount);
            // A non-default segment takes its weight from nPeso.
            Assert.Equal(30, new tbSegmentos { nPeso = 30, bDefault = 0 }.AsSegmentDTO().Weight);
            Assert.False(new tbSegmentos { bDefault = 0 }.AsSegmentDTO().IsDefault);
            // A null row maps to null, so AsSegmentDTO is an extension method that accepts a null
            // receiver.
            Assert.Null(((tbSegmentos)null).AsSegmentDTO());
        }
    }
}
