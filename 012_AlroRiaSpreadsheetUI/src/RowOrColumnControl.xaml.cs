using System.Windows.Controls;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Asks whether rows or columns are meant (for grouping a cell selection).
    /// </summary>
    public partial class RowOrColumnControl : UserControl
    {
        public RowOrColumnControl()
        {
            InitializeComponent();
        }
    }
}
