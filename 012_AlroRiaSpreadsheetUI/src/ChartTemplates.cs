using System.Collections.Generic;
using AlroRia.Chart;
using AlroRia.Chart.UI;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// A list of default chart templates for the spreadsheet app.
    /// </summary>
    public class ChartTemplates
    {
        /// <summary>
        /// Gets the default list of COLUMN chart templates supported by AlroRia.Spreadsheet.
        /// </summary>
        public static List<ColumnChartTemplate> ColumnTemplates
        {
            // Each call builds a new list by re-running the iterator, so callers get fresh
            // template objects they may modify without touching other callers.
            get { return new List<ColumnChartTemplate>(columnTemplates); }
        }
            
        /// <summary>
        ///  Gets the list of default COLUMN chart templates supported by AlroRia.Spreadsheet.
        /// </summary>
        static IEnumerable<ColumnChartTemplate> columnTemplates
        {
            // The order is the gallery order: the three flat groupings first, then every 3-D
            // variant. With 3 flat and 16 3-D templates the list holds 19 entries.
            get
            {
                foreach (var grouping in GetBarGroupingsNoStandard())
                {
                    var columnTemplate = new ColumnChartTemplate();
                    columnTemplate.Grouping = grouping;
                    yield return columnTemplate;
                }

                // The 3-D column templates fit this sequence because Column3DChartTemplate is
                // treated as a ColumnChartTemplate.
                foreach (var column3DTemplate in column3DTemplates)
                {
                    yield return column3DTemplate;
                }
            }
        }

        /// <summary>
        /// Gets the default list of BAR chart templates supported by
        /// AlroRia.Spreadsheet.
        /// </summary>
        public static List<BarChartTemplate> BarTemplates
        { 
            get { return new List<BarChartTemplate>(barTemplates); }
        }

        /// <summary>
        /// Gets the list of default BAR chart templates supported by AlroRia.Spreadsheet.
        /// </summary>
        static IEnumerable<BarChartTemplate> barTemplates
        {
            get
            {
                foreach (var grouping in GetBarGroupingsNoStandard())
                {
                    var barTemplate = new BarChartTemplate();
                    barTemplate.Grouping = grouping;
                    yield return barTemplate;
                }

                foreach (var bar3DTemplate in bar3DTemplates)
                {
                    yield return bar3DTemplate;
                }
            }
        }

        /// <summary>
        /// Gets the default list of LINE chart templates supported by
        /// AlroRia.Spreadsheet.
        /// </summary>
        public static List<ChartTemplate> LineTemplates
        { 
            get { return new List<ChartTemplate>(lineTemplates); }
        }

        /// <summary>
        /// Gets the list of default LINE chart templates supported by AlroRia.Spreadsheet.
        /// </summary>
        static IEnumerable<ChartTemplate> lineTemplates
        {
            // This yields three plain lines, then the same three groupings with markers, then a
            // single 3-D line, for 7 templates.
            get
            {
                foreach (var grouping in GetGroupings())
                {
                    var lineTemplate = new LineChartTemplate();
                    lineTemplate.Grouping = grouping;
                    yield return lineTemplate;
                }
                // The second pass repeats the groupings in the same order, so the marker version
                // of each plain template sits three places after it.
                foreach (var grouping in GetGroupings())
                {
                    var lineTemplate = new LineChartTemplate();
                    lineTemplate.Grouping = grouping;
                    lineTemplate.Marker = true;
                    yield return lineTemplate;
                }

                yield return new Line3DChartTemplate();
            }
        }

        /// <summary>
        /// Gets the default list of PIE chart templates supported by
        /// AlroRia.Spreadsheet.
        /// </summary>
        public static List<ChartTemplate> PieTemplates
        { 
            get { return new List<ChartTemplate>(pieTemplates); }
        }

        /// <summary>
        /// Gets the list of default PIE chart templates supported by AlroRia.Spreadsheet.
        /// </summary>
        static IEnumerable<ChartTemplate> pieTemplates
        {
            // The 3-D pie templates are a separate type from the flat ones, and each form comes in
            // a plain and an exploded version.
            get
            {
                yield return new PieChartTemplate();
                yield return new PieChartTemplate { IsExploded = true };
                yield return new Pie3DChartTemplate();
                yield return new Pie3DChartTemplate { IsExploded = true };
            }
        }

        #region Chart Templates
        /// <summary>
        /// Gets the default list of SCATTER chart templates supported by
        /// AlroRia.Spreadsheet.
        /// </summary>
        public static List<ChartTemplate> ScatterTemplates
        {
            get { return new List<ChartTemplate>(scatterTemplates); }
        }

        /// <summary>
        /// Gets the list of default SCATTER chart templates supported by
        /// AlroRia.Spreadsheet.
        /// </summary>
        static IEnumerable<ChartTemplate> scatterTemplates
        {
            get
            {
                // NoLine together with markers gives a markers-only scatter; the other four cover
                // each mix of smoothing and markers.
                yield return new ScatterChartTemplate { HasMarkers = true, NoLine = true };
                yield return new ScatterChartTemplate { HasMarkers = true, IsSmooth = true };
                yield return new ScatterChartTemplate { HasMarkers = false, IsSmooth = true };
                yield return new ScatterChartTemplate { HasMarkers = true, IsSmooth = false };
                yield return new ScatterChartTemplate { HasMarkers = false, IsSmooth = false };
            }
        }

        /// <summary>
        /// Gets the default list of AREA chart templates supported by
        /// AlroRia.Spreadsheet.
        /// </summary>
        public static List<ChartTemplate> AreaTemplates
        {
            get { return new List<ChartTemplate>(areaTemplates); }
        }

        /// <summary>
        /// Gets the list of default AREA chart templates supported by
        /// AlroRia.Spreadsheet.
        /// </summary>
        static IEnumerable<ChartTemplate> areaTemplates
        {
            // The flat area templates come first, then the 3-D ones in the same grouping order,
            // for 6 templates.
            get
            {
                foreach (var grouping in GetGroupings())
                {
                    var areaTemplate = new AreaChartTemplate();
                    areaTemplate.Grouping = grouping;
                    yield return areaTemplate;
                }
                foreach (var grouping in GetGroupings())
                {
                    var areaTemplate = new Area3DChartTemplate();
                    areaTemplate.Grouping = grouping;
                    yield return areaTemplate;
                }
            }
        }
        #endregion Chart Templates

        /// <summary>
        /// Gets the list of default 3D COLUMN chart templates supported by 
        /// AlroRia.Spreadsheet.
        /// </summary>
        static IEnumerable<ColumnChartTemplate> column3DTemplates
        {
            // There are four shapes and four groupings, so this yields 16 templates, all box ones
            // first, then cylinder, cone and pyramid.
            get
            {
                foreach (var shape in GetShapes())
                {
                    // Unlike the flat column and the 3-D bar templates, this loop includes
                    // BarGrouping.Standard.
                    foreach (var grouping in GetBarGroupings())
                    {
                        // Column3DChartTemplate is assigned through a ColumnChartTemplate cast so
                        // that the base Grouping property of type BarGrouping receives the value.
                        Column3DChartTemplate columnTemplate = new Column3DChartTemplate();
                        ((ColumnChartTemplate)columnTemplate).Grouping = grouping;
                        columnTemplate.Shape = shape;
                        yield return columnTemplate;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the list of default 3D BAR chart templates supported by AlroRia.Spreadsheet.
        /// </summary>
        static IEnumerable<Bar3DChartTemplate> bar3DTemplates
        {
            // There are four shapes and three groupings, so this yields 12 templates, and
            // BarTemplates holds 3 + 12 = 15 entries.
            get
            {
                foreach (var shape in GetShapes())
                {
                    foreach (var grouping in GetBarGroupingsNoStandard())
                    {
                        // Bar3DChartTemplate is assigned through a BarChartTemplate cast so that
                        // the base Grouping property of type BarGrouping receives the value.
                        Bar3DChartTemplate barTemplate = new Bar3DChartTemplate();
                        ((BarChartTemplate)barTemplate).Grouping = grouping;
                        barTemplate.Shape = shape;
                        yield return barTemplate;
                    }
                }
            }
        }

        /// <summary>
        /// Gets an enumerator for all possible chart shapes.
        /// </summary>
        /// <returns>
        /// An enumeration of the possiblities.
        /// </returns>
        private static IEnumerable<ChartShape> GetShapes()
        {
            // The order of this list sets the order of the 3-D gallery for both column and bar
            // charts.
            yield return ChartShape.Box;
            yield return ChartShape.Cylinder;
            yield return ChartShape.Cone;
            yield return ChartShape.Pyramid;
        }

        /// <summary>
        /// Gets an enumerator for the possible bar grouping arragements.
        /// </summary>
        /// <returns>
        /// An enumeration of the possibilities.
        /// </returns>
        private static IEnumerable<BarGrouping> GetBarGroupings()
        {
            // Standard comes last here so that the first three entries match
            // GetBarGroupingsNoStandard.
            yield return BarGrouping.Stacked;
            yield return BarGrouping.PercentStacked;
            yield return BarGrouping.Clustered;
            yield return BarGrouping.Standard;
        }

        /// <summary>
        /// Gets an enumerator for the possible bar grouping arragements without standard.
        /// </summary>
        /// <returns>
        /// An enumeration of the possibilities.
        /// </returns>
        private static IEnumerable<BarGrouping> GetBarGroupingsNoStandard()
        {
            yield return BarGrouping.Stacked;
            yield return BarGrouping.PercentStacked;
            yield return BarGrouping.Clustered;
        }

        /// <summary>
        /// Gets an enumerator for the possible gouping arragements.
        /// </summary>
        /// <returns>
        /// An enumeration of the possibilities.
        /// </returns>
        private static IEnumerable<Grouping> GetGroupings()
        {
            // This uses the Grouping type for line and area charts, not BarGrouping, and has no
            // clustered option.
            yield return Grouping.Standard;
            yield return Grouping.Stacked;
            yield return Grouping.PercentStacked;
        }
    }
}
