/*
 * Exercises customer value types and extension helpers. These are phone numbers and locators, HHMM
 * time conversions and time windows, external customer ids, and applying change sets to activity
 * and common info DTOs. Each test builds DTOs directly and checks the normalized, merged or
 * formatted result, including which fields a change leaves untouched. The last test checks the
 * text dump of a whole customer, including a null customer.
 */
using System;
using System.Collections.Generic;
using JalveTix.Customers;
using JalveTix.Customers.Extensions;
using Xunit;
using PhoneNumber = JalveTix.Customers.PhoneNumber;

namespace Evolution.Tests.Types
{
    public class CustomerHelpersTests
    {
        [Fact]
        public void PhoneNumber_equality_and_strict_creation()
        {
            // TryCreateFrom drops the space, so "91 555" compares equal to "91555" with ==;
            // CreateFrom does not clean its input and throws ArgumentOutOfRangeException for the
            // dash.
            Assert.True(PhoneNumber.TryCreateFrom("91 555") == PhoneNumber.CreateFrom("91555"));
            Assert.False(PhoneNumber.TryCreateFrom("91 555") == null);
            Assert.Equal("91555", (string)PhoneNumber.CreateFrom("91555"));
            Assert.Throws<ArgumentOutOfRangeException>(() => PhoneNumber.CreateFrom("91-555"));
        }

        [Fact]
        public void Locators_normalize_phone_addresses_and_merge_new_ones()
        {
            // A phone locator keeps the leading '+' and the digits and drops the parentheses,
            // spaces, dash and dot: "+(91) 555-12.34" becomes "+915551234".
            var phone = new LocatorDTO { LocatorType = LocatorType.PHONE_NUMBER, LocatorAddress = "+(91) 555-12.34" }.Normalize();
            Assert.Equal("+915551234", phone.LocatorAddress);
            // Any type other than PHONE_NUMBER leaves the address as given, with its dots, dash
            // and '@'.
            var mail = new LocatorDTO { LocatorType = LocatorType.PHONE_NUMBER + 1, LocatorAddress = "a.b-c@x.com" }.Normalize();
            Assert.Equal("a.b-c@x.com", mail.LocatorAddress);

            var list = new List<LocatorDTO> { phone };
            // Merge appends only the items not already in the list: phone is already there and the
            // second mail repeats the first, so the list ends as phone, mail.
            list.Merge(new[] { phone, mail, mail });
            Assert.Equal(new[] { phone, mail }, list);
        }

        [Theory]
        [InlineData(930, 9, 30)]
        [InlineData(0, 0, 0)]
        [InlineData(2400, 24, 0)]
        public void FromHHMMFormat_reads_hours_and_minutes(int hhmm, int hours, int minutes)
        {
            // The receiver is a null TimeSpan?, and the result still comes from hhmm: 930 gives 9
            // h 30 min, and 2400 gives 24 h. AsLlamarDesde turns each back into the same number.
            Assert.Equal(new TimeSpan(hours, minutes, 0), default(TimeSpan?).FromHHMMFormat(hhmm));
            Assert.Equal(hhmm, new TimeSpan(hours, minutes, 0).AsLlamarDesde());
        }

        [Theory]
        [InlineData(1275)]
        [InlineData(2500)]
        [InlineData(-30)]
        public void FromHHMMFormat_rejects_values_outside_the_day(int hhmm)
        {
            // 1275 has 75 minutes, 2500 is past 24 h and -30 is negative, so each throws.
            // TimeWindow does not throw for the same start: it leaves StartTime null and still
            // reads 1800 as 18 h.
            Assert.Throws<ArgumentOutOfRangeException>(() => default(TimeSpan?).FromHHMMFormat(hhmm));
            var window = new TimeWindow(hhmm, (int?)1800);
            Assert.Null(window.StartTime);
            Assert.Equal(TimeSpan.FromHours(18), window.EndTime);
        }

        [Fact]
        public void TimeWindow_without_bounds_spans_the_whole_day()
        {
            var window = new TimeWindow((int?)null, (int?)null);
            // With both bounds null, the start reads as 0 through AsLlamarDesde and the end as
            // 2400 through AsLlamarHasta.
            Assert.Equal(0, window.StartTime.AsLlamarDesde());
            Assert.Equal(2400, window.EndTime.AsLlamarHasta());
        }

        [Fact]
        public void ExternalCustomerId_equality_needs_both_id_and_campaign()
        {
            var a = new ExternalCustomerId("X1", 5);
            // Equal ids need the same text, compared case-sensitively, and the same campaign, and
            // equal ids have equal hash codes. ToString gives "X1/5".
            Assert.Equal(a, new ExternalCustomerId("X1", 5));
            Assert.Equal(a.GetHashCode(), new ExternalCustomerId("X1", 5).GetHashCode());
            Assert.NotEqual(a, new ExternalCustomerId("x1", 5));
            Assert.NotEqual(a, new ExternalCustomerId("X1", 6));
            Assert.False(a.Equals(null));
            Assert.Equal("X1/5", a.ToString());
        }

        [Fact]
        public void UpdateFromChanges_applies_only_the_fields_that_changed()
        {
            var dto = new CustomerCampaignActivityDTO { Status = 1, List = 1, AssignedAgentId = 4, MaxContacts = 10, RequiredSkillAttribute = "es" };
            var changes = new CampaignActivityChangeBase(9) { CustomerId = 3, Status = 2, ActivitySchedule = new ActivitySchedule(new DateTime(2024, 1, 2)), TimeWindow = new TimeWindow(800, 1400) };
            // The change set sets only CustomerId, Status, ActivitySchedule and TimeWindow, with 9
            // given as the campaign, so List, AssignedAgentId, MaxContacts and
            // RequiredSkillAttribute keep their old values.
            dto.UpdateFromChanges(changes);

            Assert.Equal(3, dto.CustomerId);
            Assert.Equal(9, dto.CampaignId);
            Assert.Equal(2, dto.Status);
            Assert.Equal(1, dto.List);
            Assert.Equal(4, dto.AssignedAgentId);
            Assert.Equal(10, dto.MaxContacts);
            Assert.Equal("es", dto.RequiredSkillAttribute);
            Assert.Equal(new DateTime(2024, 1, 2), dto.ActivitySchedule.ScheduledOn);
            // The schedule is copied into the DTO, but the time window is the same object, so
            // later edits to the change's TimeWindow show through the DTO.
            Assert.NotSame(changes.ActivitySchedule, dto.ActivitySchedule);
            Assert.Same(changes.TimeWindow, dto.TimeWindow);

            // An update made from campaign and customer ids keeps the customer id in the event, not in its change set.
            dto.UpdateFromChanges(new CampaignActivityUpdated(9, 3).Event);
            Assert.Equal(3, dto.CustomerId);
        }

        [Fact]
        public void Common_info_changes_update_only_values_that_are_set()
        {
            var info = new CustomerCommonInfoDTO { Name = "Ann", City = "Lugo", Num1 = 4 };
            // += applies only the fields set in the changes: City is replaced and Num2 added,
            // while Name and Num1 keep their values.
            info += new CustomerCommonInfoChangesDTO { City = "Vigo", Num2 = 7 };
            Assert.Equal("Ann", info.Name);
            Assert.Equal("Vigo", info.City);
            Assert.Equal(4, info.Num1);
            Assert.Equal(7, info.Num2);
        }

        [Fact]
        public void Customer_details_dump_lists_every_part()
        {
            var customer = new CustomerDTO { CustomerId = 12, ExternalCustomerID = new ExternalCustomerId("X1", 5) };
            customer.CustomerCommonInfo.Name = "Ann";
            customer.Locators.Add(new LocatorDTO { LocatorAddress = "915551234" });
            customer.CustomerData["color"] = "blue";
            customer.Activities.Add(new CustomerCampaignActivityDTO { CampaignId = 5, TimeWindow = new TimeWindow(800, 1400) });

            var text = customer.Details();
            // The external id appears here as "X1:5", not as its ToString form "X1/5", so Details
            // formats the id on its own.
            Assert.StartsWith("CustomerId 12/X1:5", text);
            Assert.Contains("Name: Ann", text);
            Assert.Contains("Locators count=1", text);
            Assert.Contains("LocatorAddress: 915551234", text);
            // Custom data entries are numbered from #0.
            Assert.Contains("#0: color=blue", text);
            Assert.Contains("Activities count=1", text);
            // Details is an extension method, so a null customer returns this text instead of
            // throwing.
            Assert.Equal("CustomerDTO is NULL!!!", ((CustomerDTO)null).Details());
        }
    }
}
