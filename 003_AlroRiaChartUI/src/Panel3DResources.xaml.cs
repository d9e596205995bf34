/*
 * Exposes the "3dPanel" style from one shared instance of this resource dictionary, and handles
 * panel events. When a panel loads, it gets command bindings for formatting a data series and the
 * 3-D rotation. Each binding opens a property view, for the selected object or for the chart area.
 */
namespace AlroRia.Chart.UI
{
    using System.Windows;
    using System.Windows.Input;

    public partial class Panel3DResources
    {
        /// <summary>
        /// Built once when the type initializes, so every read of Panel3DStyle returns the Style
        /// from this same dictionary instance.
        /// </summary>
        private static readonly Panel3DResources singleton = new Panel3DResources();

        public Panel3DResources()
        {
            InitializeComponent();
        }

        public static Style Panel3DStyle
        {
            get { return (Style)singleton["3dPanel"]; }
        }

        void Panel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ((IInputElement)sender).Focus();
            // Marking the event handled stops the mouse-down from routing to ancestors once the
            // panel has taken focus.
            e.Handled = true;
        }

        void Panel_Loaded(object sender, RoutedEventArgs e)
        {
            var control = (FrameworkElement)sender;
            // Bindings are added to each panel that raises Loaded, so the commands resolve on that
            // panel and its descendants.
            control.CommandBindings.Add(new CommandBinding(ChartCommands.FormatDataSeries, OnFormatDataSeries));
            control.CommandBindings.Add(new CommandBinding(ChartCommands.Format3DRotation, OnFormat3DRotation));
        }

        void OnFormat3DRotation(object sender, ExecutedRoutedEventArgs args)
        {
            // Here the element comes from sender, the element that owns the binding;
            // OnFormatDataSeries uses args.Source instead, the element the command was raised on.
            var control = (FrameworkElement)sender;
            ChartArea area = ChartElement.GetChartArea(control);
            // Opens on the 3-D view tab, using the chart-area format command's text as the title.
            PropertyHelper.ShowPropertiesFor(area, control, ChartCommands.FormatChartArea.Text, PropertyTabHint.View3D);
        }

        void OnFormatDataSeries(object sender, RoutedEventArgs args)
        {
            var control = (FrameworkElement)args.Source;
            object obj = ChartElement.GetSelectedObject(control);
            PropertyHelper.ShowPropertiesFor(obj, control, ChartCommands.FormatDataSeries.Text, PropertyTabHint.None);
            args.Handled = true;
        }
    }
}
