/*
 * Holds the fixed English display texts of the chart UI as constants, so each command, gallery
 * group and new title takes its label from one place; being const, their values are built into
 * every place that uses them.
 */
namespace AlroRia.Chart.UI.Internals
{
    /// <summary>
    /// Display texts of the chart commands, the chart gallery groups and new titles.
    /// </summary>
    internal static class UIStringTable
    {
        public const string AddDataLabels = "Add Data Labels";
        public const string AddLegend = "Add Legend";
        public const string AddMajorGridLines = "Add Major Gridlines";
        public const string AddMinorGridLines = "Add Minor Gridlines";
        public const string AddTitle = "Add Title";
        /// <summary>
        /// The gallery group texts come as a 2-D and a 3-D text for each chart kind, apart from
        /// Scatter, which has one text only.
        /// </summary>
        public const string Area2D = "2-D Area";
        public const string Area3D = "3-D Area";
        public const string Bar2D = "2-D Bar";
        public const string Bar3D = "3-D Bar";
        public const string Column2D = "2-D Column";
        public const string Column3D = "3-D Column";
        public const string DefaultTitle = "Title";
        public const string Format3DRotation = "3-D Rotation...";
        public const string FormatAxis = "Format Axis";
        public const string FormatChartArea = "Format Chart Area";
        public const string FormatDataLabels = "Format Data Labels";
        public const string FormatDataPoint = "Format Data Point";
        public const string FormatDataSeries = "Format Data Series";
        public const string FormatFloor = "Format Floor";
        public const string FormatLegend = "Format Legend";
        public const string FormatMajorGridLines = "Format Major Gridlines";
        public const string FormatMinorGridLines = "Format Minor Gridlines";
        public const string FormatPlotArea = "Format Plot Area";
        public const string FormatTitle = "Format Title";
        public const string FormatWalls = "Format Walls";
        public const string Line2D = "2-D Line";
        public const string Line3D = "3-D Line";
        public const string Pie2D = "2-D Pie";
        public const string Pie3D = "3-D Pie";
        public const string Scatter = "Scatter";
        public const string SetChartStyle = "Chart Style";
        /// <summary>
        /// The data point and data series reset commands show the same text, so a menu can't tell
        /// them apart by label; changing one of them leaves the other as it is.
        /// </summary>
        public const string UnformatDataPoint = "Reset to Match Style";
        public const string UnformatDataSeries = "Reset to Match Style";
    }
}
