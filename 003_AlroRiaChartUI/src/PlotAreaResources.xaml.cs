namespace AlroRia.Chart.UI
{
    using System.Windows;
    using System.Windows.Input;

    public partial class PlotAreaResources
    {
        /// <summary>
        /// Shared instance that the static template getter reads from.
        /// </summary>
        private static readonly PlotAreaResources _PlotAreaResources = new PlotAreaResources();

        /// <summary>
        /// Initializes a new instance of the <see cref="PlotAreaResources"/> class.
        /// </summary>
        public PlotAreaResources()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the plot area properties dialog. Marking the command handled stops it from routing
        /// further up.
        /// </summary>
        void OnFormatPlotArea(object sender, ExecutedRoutedEventArgs args)
        {
            var control = (FrameworkElement)sender;
            PlotArea plotArea = ChartElement.GetPlotArea(control);
            PropertyHelper.ShowPropertiesFor(plotArea, control, ChartCommands.FormatPlotArea.Text, PropertyTabHint.None);
            args.Handled = true;
        }

        /// <summary>
        /// CanExecute handler that always enables its command. Marking it handled stops ancestors
        /// from being asked.
        /// </summary>
        void Always(object sender, CanExecuteRoutedEventArgs args)
        {
            args.CanExecute = true;
            args.Handled = true;
        }

        /// <summary>
        /// Gets a template for background of plot area.
        /// </summary>
        /// <value>The plot area background template.</value>
        public static DataTemplate PlotAreaBackgroundTemplate
        {
            get { return (DataTemplate)_PlotAreaResources["PlotAreaBackgroundTemplate"]; }
        }
    }
}
