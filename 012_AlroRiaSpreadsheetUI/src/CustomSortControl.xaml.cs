using System.Windows.Controls;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Edits the SortState given as DataContext.
    /// </summary>
    public partial class CustomSortControl : UserControl
    {
        public CustomSortControl()
        {
            InitializeComponent();
        }
    }
}
