using System.Linq;
using System.Windows.Controls;
using AlroRia.Spreadsheet.Functions;

namespace AlroRia.Spreadsheet.UI.Dialogs
{
    /// <summary>
    /// Lists the known functions by name; SelectedFunction is null until one is chosen.
    /// </summary>
    public partial class InsertFunctionControl : UserControl
    {
        public InsertFunctionControl()
        {
            InitializeComponent();
            functions.ItemsSource = SpreadsheetContext.Default.Functions.OrderBy(f => f.LocalizedName).ToList();
        }

        public Function SelectedFunction
        {
            get { return functions.SelectedItem as Function; }
        }
    }
}
