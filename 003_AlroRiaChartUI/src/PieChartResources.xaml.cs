namespace AlroRia.Chart.UI
{
    using System.Windows;

    /// <summary>
    /// 2-D Pie Chart resource dictionary.
    /// </summary>
    public partial class PieChartResources
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PieChartResources"/> class.
        /// </summary>
        public PieChartResources()
        {
            // Loads the XAML resources for 2-D pie charts into this dictionary.
            InitializeComponent();
        }
    }
}
