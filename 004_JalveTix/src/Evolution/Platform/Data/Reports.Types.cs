/*
 * Chart definitions that are fixed to one chart type each.
 */
namespace Evolution.Platform.Data {

    public class PieChart : ChartJsChartDefinition {
        public PieChart() {
            type = pie_type;
        }

        /// <summary>
        /// The base copy runs first, then the type is overwritten, so a copied definition of any
        /// type becomes a pie chart.
        /// </summary>
        public PieChart(ChartJsChartDefinition other)
            : base(other) {
            type = pie_type;
        }
    }

    public class DoughnutChart : ChartJsChartDefinition {
        public DoughnutChart() {
            type = doughNut_type;
        }

        public DoughnutChart(ChartJsChartDefinition other)
            : base(other) {
            type = doughNut_type;
        }
    }

    public class RadarChart : ChartJsChartDefinition {
        public RadarChart() {
            type = radar_type;
        }
        public RadarChart(ChartJsChartDefinition other)
            : base(other) {
            type = radar_type;
        }
    }
}
