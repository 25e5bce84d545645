/*
 * Checks that each chart factory produces a definition whose serialized JSON carries its own kind,
 * the labels and dataset values set on it, and a displayed title. It also checks that building a
 * BarChart from another chart takes the kind "bar" and keeps its own copies of the labels and
 * title text.
 */
using System;
using Evolution.Platform.Data;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Evolution.Tests.Types
{
    public class ChartTests
    {
        [Theory]
        [InlineData("bar")]
        [InlineData("horizontalBar")]
        [InlineData("line")]
        [InlineData("pie")]
        [InlineData("doughnut")]
        [InlineData("radar")]
        public void Chart_builder_gives_a_chartjs_config_of_its_kind(string kind)
        {
            // The default arm stands for "radar", so a kind added to the InlineData list without
            // its own arm here would be checked against the radar factory and fail on the "type"
            // assertion.
            Func<ChartJsChartDefinition> create = kind switch
            {
                "bar" => Charts.CreateBarChart,
                "horizontalBar" => Charts.CreateHorizontalBarChart,
                "line" => Charts.CreateLineChart,
                "pie" => Charts.CreatePieChart,
                "doughnut" => Charts.CreateDoughnutChart,
                _ => Charts.CreateRadarChart,
            };
            var chart = create();
            chart.data.labels = new[] { "open", "closed" };
            chart.data.datasets = new[] { new ChartDataSet { data = new[] { 3, 4 } } };

            // JObject.FromObject uses Newtonsoft's default naming, so the keys read below ("type",
            // "data", "labels", "options", "title") are the member names exactly as declared.
            var json = JObject.FromObject(chart);

            Assert.Equal(kind, (string)json["type"]);
            Assert.Equal(new[] { "open", "closed" }, json["data"]["labels"].ToObject<string[]>());
            Assert.Equal(new[] { 3, 4 }, json["data"]["datasets"][0]["data"].ToObject<int[]>());
            Assert.True((bool)json["options"]["title"]["display"]);
        }

        [Fact]
        public void Chart_copy_takes_the_new_kind_and_its_own_labels()
        {
            var pie = Charts.CreatePieChart();
            pie.data.labels = new[] { "a", "b" };
            pie.options.title.text = "Calls";

            // The source is changed only after the copy, so the assertions below fail if the copy
            // shares the label array or the title object with the pie chart.
            var bar = new BarChart(pie);
            pie.data.labels[0] = "changed";
            pie.options.title.text = "changed";

            Assert.Equal("bar", bar.type);
            Assert.Equal(new[] { "a", "b" }, bar.data.labels);
            Assert.Equal("Calls", bar.options.title.text);
        }
    }
}
