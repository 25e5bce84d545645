/*
 * Checks that workflow DTOs keep typed parameters in a string dictionary and read them back, that
 * the rule factories fill in the expected parameters, and that rules compare by content. Each test
 * builds DTOs in memory and reads values back through IWfParams. A second rule is built from fresh
 * instances to show that equality depends on content, not on object identity. The last test
 * renders matrix and service-discovery descriptors with ToHTML and checks the table rows in the
 * output.
 */
using System;
using System.Collections.Generic;
using JalveTix.Types.Platform.Matrix;
using JalveTix.Types.Platform.ServiceDiscovery;
using JalveTix.Types.WorkFlow;
using JalveTix.Types.WorkFlow.DTO;
using Xunit;

namespace Evolution.Tests.Types
{
    public class WorkflowRuleTests
    {
        [Fact]
        public void WfParams_set_then_get_typed_values()
        {
            // The store starts empty, so the count asserted at the end covers only the keys set in
            // this test.
            IWfParams p = new WfActionDTO { Params = new Dictionary<string, string>() };

            p.SetParam("CampaignId", 5L);
            p.SetParam("Interval", TimeSpan.FromMinutes(90));
            // Setting CampaignId a second time replaces the value instead of adding a key, so the
            // final count is 3, not 4.
            p.SetParam("CampaignId", 6L);
            // A null string is expected to be stored in a form that reads back as an empty string,
            // not as null.
            p.SetParam<string>("Note", null);

            Assert.Equal(6L, p.GetParam<long>("CampaignId"));
            Assert.Equal(TimeSpan.FromMinutes(90), p.GetParam<TimeSpan>("Interval"));
            Assert.Equal("", p.GetParam<string>("Note"));
            Assert.Equal(3, p.Params.Count);
        }

        [Fact]
        public void WfParams_missing_or_bad_values_throw_or_fall_back_to_default()
        {
            IWfParams p = new WfConditionDTO { Params = new Dictionary<string, string> { ["Count"] = "abc" } };

            // Assert.Throws matches the exact type, so an unparsable "abc" for an int must raise a
            // plain Exception, while a missing key raises KeyNotFoundException.
            Assert.Throws<KeyNotFoundException>(() => p.GetParam<int>("Missing"));
            Assert.Throws<Exception>(() => p.GetParam<int>("Count"));
            // GetParamOrDefault gives the fallback 7 both for a missing key and for a value that
            // cannot be parsed.
            Assert.Equal(7, p.GetParamOrDefault("Missing", 7));
            Assert.Equal(7, p.GetParamOrDefault("Count", 7));
        }

        [Fact]
        public void WfRule_factories_build_rules_that_compare_by_content()
        {
            var action = WfActionDTO.CreateWfActionMoveToNS(3, 2, TimeSpan.FromMinutes(90));
            var condition = WfConditionDTO.CreateWfConditionNSThreshold(3, 50);
            // Factory arguments map by position: (3, 2, 90 min) is expected to give CampaignId 3,
            // ListId 2 and ExecInterval 90 min, and (3, 50) gives NsThreshold 50.
            Assert.Equal(("WfActionMoveToNS", 3L, 2L, TimeSpan.FromMinutes(90)),
                (action.Type, action.GetParam<long>("CampaignId"), action.GetParam<long>("ListId"), action.GetParam<TimeSpan>("ExecInterval")));
            Assert.Equal(("WfNSThresholdEventSource", 50L), (condition.Type, condition.GetParam<long>("NsThreshold")));

            // The ToWfRuleDTO argument becomes the Id, and 5_000_000_000 is above the int range,
            // so this checks that the full long value is kept.
            var rule = new WfNewRuleDTO { Name = "ns", Type = "WfSystemRule", State = 1, Condition = condition, Actions = new List<WfActionDTO> { action } }
                .ToWfRuleDTO(5_000_000_000);
            var same = new WfNewRuleDTO { Name = "ns", Type = "WfSystemRule", State = 1, Condition = WfConditionDTO.CreateWfConditionNSThreshold(3, 50),
                Actions = new List<WfActionDTO> { WfActionDTO.CreateWfActionMoveToNS(3, 2, TimeSpan.FromMinutes(90)) } }.ToWfRuleDTO(5_000_000_000);

            Assert.Equal(5_000_000_000, rule.Id);
            // The second rule shares no instances with the first, so equality and the matching
            // hash codes must come from comparing the condition and the actions by content.
            Assert.Equal(rule, same);
            Assert.Equal(rule.GetHashCode(), same.GetHashCode());
            // Only the threshold differs (51 instead of 50), and the actions are reused, so the
            // inequality shows that condition parameters take part in the comparison.
            var otherThreshold = new WfNewRuleDTO { Name = "ns", Type = "WfSystemRule", State = 1, Condition = WfConditionDTO.CreateWfConditionNSThreshold(3, 51), Actions = rule.Actions }
                .ToWfRuleDTO(5_000_000_000);
            Assert.NotEqual(rule, otherThreshold);
        }

        [Fact]
        public void Orchestrator_views_render_set_fields_as_table_rows()
        {
            var container = new ExtendedMatrixContainerDescriptor(new MatrixModuleDescriptor
            {
                ModuleName = "agents",
                Services = new[] { new MatrixServiceDescriptor { ServiceName = "Queue", ServiceParameters = { ["port"] = "9000" }, Timeout = TimeSpan.FromSeconds(30) } }
            }) { ConfigName = "agents.json", ProcessId = 42 };

            // Each field that is set is expected to become a row of the form "> Name
            // </td><td>value</td>". This includes nested service parameters and the container's
            // own ProcessId, while the unset BaseUri gets no row.
            var html = container.ToHTML();

            Assert.StartsWith("<table", html);
            Assert.EndsWith("</table>", html);
            Assert.Contains("> ModuleName </td><td>agents</td>", html);
            Assert.Contains("> port </td><td>9000</td>", html);
            // The TimeSpan appears in its default ToString form, so 30 seconds renders as
            // 00:00:30.
            Assert.Contains("> Timeout </td><td>00:00:30</td>", html);
            Assert.Contains("> ProcessId </td><td>42</td>", html);
            Assert.DoesNotContain("BaseUri", html);

            var instance = new ServiceInstance("s-1", "Queue", new Uri("http://127.0.0.1:9000/"), new[] { "a", "b" }, null);
            var instanceHtml = instance.ToHTML();
            Assert.Contains("<td>http://127.0.0.1:9000/</td>", instanceHtml);
            // Splitting on the row label and subtracting one counts the rows, so the two tags "a"
            // and "b" must give two ServiceTags rows.
            Assert.Equal(2, instanceHtml.Split("> ServiceTags </td>").Length - 1);
            Assert.DoesNotContain("CheckInterval", instanceHtml);

            var group = new GroupServiceItem { ServiceName = "Queue", ListServicesInside = new List<ServiceInstance> { instance, instance } };
            // Each instance in the group is expected to end its own table with "</tr></table>", so
            // two entries give a count of 2.
            Assert.Equal(2, group.ToHTML().Split("</tr></table>").Length - 1);
        }
    }
}
