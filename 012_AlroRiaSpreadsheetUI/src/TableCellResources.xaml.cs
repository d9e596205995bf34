using System.Windows;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Interaction logic for TableCellResources.xaml
    /// </summary>
    public partial class TableCellResources : ResourceDictionary
    {
        public TableCellResources()
        {
            // Loads the dictionary markup; its entries exist only after this call.
            InitializeComponent();
        }
    }
}
