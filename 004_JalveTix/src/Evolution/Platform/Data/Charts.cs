/*
 * Builds Chart.js chart configurations as plain objects whose lower-case property names mirror
 * Chart.js keys. The Charts factory returns a fresh definition for each chart kind.
 * ChartJsChartDefinition fills in default ChartData and ChartOptions, and BarChart,
 * HorizontalBarChart and LineChart then overwrite only the type string. Copy constructors clone
 * options and titles, but dataset objects and their colour and data arrays stay shared with the
 * source.
 */
using System;
using System.Linq;

namespace Evolution.Platform.Data
{
    /**
     * Наборы данных Chart используемые для графической визуализации данных
     * и формирования отчетов. Набор данных фиксированы и не могут быть изменены.
     **/
    public static class Charts
    {
        /// <summary>
        /// Each Create method returns a new subclass instance typed as the base definition, so
        /// callers fill in data and options through the common properties.
        /// </summary>
        public static ChartJsChartDefinition CreateDoughnutChart()
        {
            DoughnutChart chart = new DoughnutChart();
            return chart;
        }

        public static ChartJsChartDefinition CreatePieChart()
        {
            PieChart chart = new PieChart();
            return chart;
        }

        public static ChartJsChartDefinition CreateLineChart()
        {
            LineChart chart = new LineChart();
            return chart;
        }

        /**
         * Столбчатая диаграмма
         **/
        public static ChartJsChartDefinition CreateBarChart()
        {
            BarChart chart = new BarChart();
            return chart;
        }

        public static ChartJsChartDefinition CreateHorizontalBarChart()
        {
            HorizontalBarChart chart = new HorizontalBarChart();
            return chart;

        }

        /// <summary>
        /// Создает настроенный объект RadarChart для отображения на клиенте
        /// </summary>
        /// <returns>Radar диаграмма</returns>
        public static ChartJsChartDefinition CreateRadarChart()
        {
            RadarChart chart = new RadarChart();
            return chart;
        }
    }

    public class ChartDataSet
    {
        public string[] labels { get; set; }
        public string[] backgroundColor { get; set; }
        public int[] data { get; set; }
        public bool fill { get; set; }

        public ChartDataSet()
        {
            labels = new string[] { };

            // Three hex colours are preset while labels and data start empty, so a new dataset has
            // no points until data is assigned.
            backgroundColor = new string[]
            {
                "#a0a0f0", 
                "#f0a0a0",
                "#a0f0a0"
            };

            data = new int[] { };
            fill = true;
        }

        public ChartDataSet(ChartDataSet other) : this()
        {            
            // this() has just set labels to an empty array, so Concat yields a new array of
            // other's labels. backgroundColor and data below are assigned by reference and stay
            // shared with other.
            labels = labels.Concat(other.labels).ToArray();            
            backgroundColor = other.backgroundColor;            
            data = other.data;
            fill = other.fill;
        }
    }

    public class ChartElement
    {
        public bool display{get;set;}
        public string text { get; set; }

        public ChartElement()
        {
            display = true;
            text = "text";
        }

        public ChartElement(ChartElement other)
        {
            display = other.display;
            // String.Copy throws ArgumentNullException when other.text is null, so text must be
            // set before copying.
            text = String.Copy(other.text);
        }
    }

    public class ChartOptions
    {
        public ChartElement legend { get; set; }
        public ChartElement title { get; set; }

        public ChartOptions()
        {
            legend = new ChartElement();
            title = new ChartElement();
        }

        public ChartOptions(ChartOptions other)
        {
            // Clones both elements, so editing the copy's legend or title text leaves the source
            // untouched.
            legend = new ChartElement(other.legend);
            title = new ChartElement(other.title);
        }
    }

    public class ChartData
    {
        public string[] labels { get; set; }
        public ChartDataSet[] datasets { get; set; }

        public ChartOptions options { get; set; }

        public ChartData()
        {
            labels = new string[] { "char data label#1" };
            datasets = new ChartDataSet[] { };

            options = new ChartOptions();
        }

        public ChartData(ChartData other)
        {
            labels = new string[other.labels.Length];
            datasets = new ChartDataSet[other.datasets.Length];
            // Array.Copy copies element references, so each ChartDataSet object is shared between
            // this copy and other even though the arrays are new.
            Array.Copy(other.labels, labels, other.labels.Length);
            Array.Copy(other.datasets, datasets, other.datasets.Length);

            options = new ChartOptions(other.options);
        }
    }

    public class ChartJsChartDefinition
    {
        public string type { get; set; }
        public ChartData data { get; set; }

        /// <summary>
        /// Instance readonly fields, not constants, hold the Chart.js type names that the
        /// constructors assign to type.
        /// </summary>
        public readonly string bar_type = "bar";
        public readonly string horizontalBar_type = "horizontalBar";
        public readonly string line_type = "line";
        public readonly string pie_type = "pie";
        public readonly string doughNut_type = "doughnut";
        public readonly string radar_type = "radar";

        /// <summary>
        /// This is separate from data.options; the constructors create or clone both independently.
        /// </summary>
        public ChartOptions options { get; set; }

        public ChartJsChartDefinition()
        {
            type = bar_type;
            data = new ChartData();
            options = new ChartOptions();
        }

        /// <summary>
        /// Clones data and options through their own copy constructors, so other and its members
        /// must be non-null.
        /// </summary>
        public ChartJsChartDefinition(ChartJsChartDefinition other)
        {
            type = other.type;
            data = new ChartData(other.data);
            options = new ChartOptions(other.options);
        }
    }


    public class BarChart : ChartJsChartDefinition
    {
        public BarChart() : base()
        {
            type = bar_type;
        }

        /// <summary>
        /// base(other) copies everything and then type is forced to bar, so a line definition
        /// passed in comes out as a bar chart with the same data.
        /// </summary>
        public BarChart(ChartJsChartDefinition other) : base(other)
        {
            type = bar_type;
        }
    }

    public class HorizontalBarChart : ChartJsChartDefinition
    {
        public HorizontalBarChart() : base()
        {
            type = horizontalBar_type;
        }

        public HorizontalBarChart(ChartJsChartDefinition other) : base(other)
        {
            type = horizontalBar_type;
        }
    }


    public class LineChart : ChartJsChartDefinition
    {
        public LineChart() : base()
        {
            type = line_type;
        }

        public LineChart(ChartJsChartDefinition other) : base(other)
        {
            type = line_type;
        }
    }
}
