namespace AlroRia.Chart.UI
{
    using System.Windows;

    /// <summary>
    /// 3-D Pie Chart resource dictionary.
    /// </summary>
    public partial class Pie3DChartResources
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Pie3DChartResources"/> class.
        /// </summary>
        public Pie3DChartResources()
        {
            // Loads the XAML resources for 3-D pie charts into this dictionary.
            InitializeComponent();
        }
    }
}
