/*
 * Registers two inheritable attached properties for line drawing: LineStroke, a Brush that
 * defaults to gray, and LineThickness, a double that defaults to 1. Each has the static Get/Set
 * pair that XAML needs to read and write it on any DependencyObject. Because both use
 * FrameworkPropertyMetadataOptions.Inherits, a value set on a container reaches its descendants
 * unless they set their own.
 */
namespace AlroRia.Chart.UI
{
    using System.Windows;
    using System.Windows.Media;

    public class ChartDrawingElement
    {
        /// <summary>
        /// XAML finds the accessors by the Get/Set prefix plus the registered name "LineStroke", so
        /// renaming the methods or the registered name breaks markup that sets
        /// ChartDrawingElement.LineStroke.
        /// </summary>
        public static readonly DependencyProperty LineStrokeProperty =
            DependencyProperty.RegisterAttached ( "LineStroke",
                                                  typeof(Brush),
                                                  typeof(ChartDrawingElement),
                                                  new FrameworkPropertyMetadata(Brushes.Gray, FrameworkPropertyMetadataOptions.Inherits));
        public static Brush GetLineStroke(DependencyObject obj) 
        {
            return (Brush)obj.GetValue(LineStrokeProperty);
        }

        public static void SetLineStroke(DependencyObject obj, Brush value) 
        {
            obj.SetValue(LineStrokeProperty, value);
        }

        /// <summary>
        /// The default is written as 1d because the metadata default must match the registered type
        /// double; an int literal would make the registration throw.
        /// </summary>
        public static readonly DependencyProperty LineThicknessProperty =
            DependencyProperty.RegisterAttached("LineThickness",
                                                  typeof(double),
                                                  typeof(ChartDrawingElement),
                                                  new FrameworkPropertyMetadata(1d, FrameworkPropertyMetadataOptions.Inherits));
        public static double GetLineThickness(DependencyObject obj)
        {
            return (double)obj.GetValue(LineThicknessProperty);
        }

        public static void SetLineThickness(DependencyObject obj, double value) 
        { 
            obj.SetValue(LineThicknessProperty, value);
        }
    }
}
