using System.Windows;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Debug tab window where a problem can be written down.
    /// </summary>
    public partial class BugReportWindow : Window
    {
        public BugReportWindow()
        {
            InitializeComponent();
        }
    }
}
