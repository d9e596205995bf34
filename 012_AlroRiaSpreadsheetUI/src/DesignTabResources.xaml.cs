using System.Windows;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Holds the chart Design tab content under ChartComponents.DesignTabKey.
    /// </summary>
    public partial class DesignTabResources : ResourceDictionary
    {
        public DesignTabResources()
        {
            InitializeComponent();
        }
    }
}
