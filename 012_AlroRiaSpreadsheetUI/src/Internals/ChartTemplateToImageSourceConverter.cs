/*
 * Turns a chart template object into a preview image for one-way bindings. GetName builds a pack
 * URI into the AlroRia.Media assembly from the template's type and options, Convert loads that
 * resource into a BitmapImage, and a null value or a null resource result yields null instead of
 * an image.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using AlroRia.Chart.UI;

namespace AlroRia.Spreadsheet.UI.Internals
{
    class ChartTemplateToImageSourceConverter : IValueConverter
    {
        private const string Prefix = "pack://application:,,,/AlroRia.Media;component/";

        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return null;
            var source = new Uri(GetName(value));
            var resource = Application.GetResourceStream(source);
            if (resource == null)
                return null;
            var image = new BitmapImage();
            image.BeginInit();
            image.StreamSource = resource.Stream;
            image.EndInit();
            return image;
        }

        private static string GetName(object value)
        {
            if (value is Column3DChartTemplate)
            {
                var type = value as Column3DChartTemplate;
                return String.Format("{0}Column3D{1}{2}.png", Prefix, type.Grouping, type.Shape);
            }
            if (value is ColumnChartTemplate)
            {
                var type = value as ColumnChartTemplate;
                return String.Format("{0}Column{1}.png", Prefix, type.Grouping);
            }
            if (value is LineChartTemplate)
            {
                var type = value as LineChartTemplate;
                // The marker flag adds a suffix: a Grouping printing as Standard with Marker set
                // gives LineStandardMarker.png.
                string marker = type.Marker ? "Marker" : "";
                return String.Format("{0}Line{1}{2}.png", Prefix, type.Grouping, marker);
            }
            if (value is Line3DChartTemplate)
            {
                return String.Format("{0}Line3D.png", Prefix);
            }
            if (value is Bar3DChartTemplate)
            {
                var type = value as Bar3DChartTemplate;
                return String.Format("{0}Bar3D{1}.png", Prefix, type.Grouping);
            }
            if (value is BarChartTemplate)
            {
                var type = value as BarChartTemplate;
                return String.Format("{0}Bar{1}.png", Prefix, type.Grouping);
            }
            if (value is Area3DChartTemplate)
            {
                var type = value as Area3DChartTemplate;
                return String.Format("{0}Area3D{1}.png", Prefix, type.Grouping);
            }
            if (value is AreaChartTemplate)
            {
                var type = value as AreaChartTemplate;
                return String.Format("{0}Area{1}.png", Prefix, type.Grouping);
            }
            if (value is PieChartTemplate)
            {
                var type = value as PieChartTemplate;
                // A null argument formats as empty, so a non-exploded pie maps to Pie.png and an
                // exploded one to PieExploded.png.
                return String.Format("{0}Pie{1}.png", Prefix, type.IsExploded ? "Exploded" : null);
            }
            if (value is Pie3DChartTemplate)
            {
                var type = value as Pie3DChartTemplate;
                return String.Format("{0}Pie3D{1}.png", Prefix, type.IsExploded ? "Exploded" : null);
            }
            if (value is ScatterChartTemplate)
            {
                var type = value as ScatterChartTemplate;
                // NoLine overrides IsSmooth: NoLine false, IsSmooth true and HasMarkers true give
                // ScatterSmoothMarkers.png, while NoLine true without markers gives Scatter.png.
                string line = "";
                if (!type.NoLine)
                    line = type.IsSmooth ? "Smooth" : "Line";
                return String.Format("{0}Scatter{1}{2}.png", Prefix, line, type.HasMarkers ? "Markers" : null);
            }
            // Any other template type ends the conversion with an exception rather than a blank
            // image.
            throw new NotImplementedException();
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // An image cannot be mapped back to a template, so the converter works one way only.
            throw new NotSupportedException();
        }
    }
}
