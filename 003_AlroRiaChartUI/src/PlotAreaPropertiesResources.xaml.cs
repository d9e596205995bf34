namespace AlroRia.Chart.UI
{
    using System.Windows;

    /// <summary>
    /// Plot area properties resource dictionary.
    /// </summary>
    public partial class PlotAreaPropertiesResources
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PlotAreaPropertiesResources"/> class.
        /// </summary>
        public PlotAreaPropertiesResources()
        {
            // Loads the XAML resources for the plot area properties page into this dictionary.
            InitializeComponent();
        }
    }
}
