/*
 * Checks how a service-side customer is copied into the web service result type. Fields,
 * activities, locators and data entries are mapped across, and empty source lists become null
 * lists. A fresh ActivityUpdate_V1 turns missing numeric values into zero in its scheduled
 * activity.
 */
using System;
using System.Collections.Generic;
using Xunit;
using Srv = JalveTix.Types;
using Ws = JalveTix.WS.Customer.V1;

namespace Evolution.Tests.Types
{
    public class CustomerWsTests
    {
        [Fact]
        public void CustomerResult_TakeFrom_copies_fields_activities_locators_and_data()
        {
            // The source's EMail2 maps to Email2, and TZShiftId arrives widened to long (9L).
            var src = new Srv.Customer_V1 { CustomerId = 7, CampaignId = 3, Name = "Ann", EMail2 = "ann2@host", Priority = 4, TypeId = 2, TZShiftId = 9 };
            src.Activities = new List<Srv.Activity_V1> { new Srv.Activity_V1(7) { List = 1, Status = 2, MaxAttempts = 5, AssignedAgent = 11 } };
            src.AddLocator(new Srv.Locator_V1("600111222", 1, "home"));
            src.AddData(new Srv.CustomerData_V1("k", "v"));

            var result = new Ws.CustomerResult_V1();
            result.TakeFrom(src);

            Assert.Equal(7, result.CustomerId);
            Assert.Equal(3, result.CampaignId);
            Assert.Equal("Ann", result.Name);
            Assert.Equal("ann2@host", result.Email2);
            Assert.Equal(4, result.Priority);
            Assert.Equal(2, result.TypeId);
            Assert.Equal(9L, result.TZShiftId);
            var activity = Assert.Single(result.Activities);
            // List, Status and MaxAttempts map to int? values, while AssignedAgent maps to a long.
            Assert.Equal(new int?[] { 1, 2, 5 }, new[] { activity.List, activity.Status, activity.MaxAttempts });
            Assert.Equal(11L, activity.AssignedAgent);
            var locator = Assert.Single(result.Locators);
            // Each locator maps number, type id and remarks to the lowercase fields locator,
            // typeId and remarks.
            Assert.Equal(("600111222", (int?)1, "home"), (locator.locator, locator.typeId, locator.remarks));
            var data = Assert.Single(result.CustomerData);
            Assert.Equal(("k", "v"), (data.key, data.value));
        }

        [Fact]
        public void CustomerResult_TakeFrom_leaves_lists_null_for_empty_source_lists()
        {
            // Empty source lists give null lists in the result, not empty ones; CustomerData is
            // never set on the source and is null as well.
            var src = new Srv.Customer_V1 { CustomerId = 7, Activities = new List<Srv.Activity_V1>(), Locators = new List<Srv.Locator_V1>() };

            var result = new Ws.CustomerResult_V1();
            result.TakeFrom(src);

            Assert.Null(result.Activities);
            Assert.Null(result.Locators);
            Assert.Null(result.CustomerData);
        }

        [Fact]
        public void ActivityUpdate_ScheduledActivity_turns_missing_values_into_zero()
        {
            // On a new update with no values set, the scheduled activity gives 0 for Id,
            // CampaignId, List and Status, while ProxContact stays null.
            var activity = new Ws.ActivityUpdate_V1().ZALTEVANScheduledActivity;

            Assert.Equal((0L, 0L, 0, 0), (activity.Id, activity.CampaignId, activity.List, activity.Status));
            Assert.Null(activity.ProxContact);
        }
    }
}
