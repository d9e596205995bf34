/*
 * Assigns each chart template a display group name for a grouped collection view. It tests the
 * item's runtime type in a fixed order and, for 3D column and bar templates, also its shape.
 * Box-shaped 3D columns and bars each get their own group. Cone, pyramid and cylinder shapes from
 * both kinds share one group per shape. Anything unmatched lands in a literal "NONE" group.
 */
using System.ComponentModel;
using System.Globalization;
using AlroRia.Chart.UI.Internals;

namespace AlroRia.Chart.UI
{
    public class ChartTemplateGrouping : GroupDescription
    {
        /// <summary>
        /// The level and culture arguments are ignored, so the group name depends only on the item,
        /// and a null item matches no type test and returns "NONE".
        /// </summary>
        public override object GroupNameFromItem(object item, int level, CultureInfo culture)
        {
            if (item is Column3DChartTemplate)
            {
                // A shape missing from these cases leaves the switch without returning, so the
                // item falls through to the later type tests.
                switch((item as Column3DChartTemplate).Shape)
                {
                    case ChartShape.Box:
                        return UIStringTable.Column3D;
                    case ChartShape.Cone:
                    // Cone-to-maximum templates join the cone group instead of getting their own.
                    case ChartShape.ConeToMax:
                        return EnumTable.ChartShape_Cone;
                    case ChartShape.Pyramid:
                    case ChartShape.PyramidToMax:
                        return EnumTable.ChartShape_Pyramid;
                    case ChartShape.Cylinder:
                        return EnumTable.ChartShape_Cylinder;
                }
            }

            if (item is ColumnChartTemplate)
                return UIStringTable.Column2D;

            if (item is LineChartTemplate)
                return UIStringTable.Line2D;

            if (item is Line3DChartTemplate)
                return UIStringTable.Line3D;

            if (item is Bar3DChartTemplate)
            {
                switch((item as Bar3DChartTemplate).Shape)
                {
                    case ChartShape.Box:
                        return UIStringTable.Bar3D;
                    // These cases mirror the column ones, so a cone bar and a cone column land in
                    // the same cone group.
                    case ChartShape.Cone:
                    case ChartShape.ConeToMax:
                        return EnumTable.ChartShape_Cone;
                    case ChartShape.Pyramid:
                    case ChartShape.PyramidToMax:
                        return EnumTable.ChartShape_Pyramid;
                    case ChartShape.Cylinder:
                        return EnumTable.ChartShape_Cylinder;
                }
            }

            if (item is BarChartTemplate)
                return UIStringTable.Bar2D;

            if (item is Area3DChartTemplate)
                return UIStringTable.Area3D;

            if (item is AreaChartTemplate)
                return UIStringTable.Area2D;

            if (item is Pie3DChartTemplate)
                return UIStringTable.Pie3D;

            if (item is PieChartTemplate)
                return UIStringTable.Pie2D;

            if (item is ScatterChartTemplate)
                return UIStringTable.Scatter;

            return "NONE";
        }
    }
}
