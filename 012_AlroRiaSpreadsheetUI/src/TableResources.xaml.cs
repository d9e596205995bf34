using System.Windows;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Interaction logic for TableResources.xaml
    /// </summary>
    public partial class TableResources : ResourceDictionary
    {
        public TableResources()
        {
            // Loads the dictionary markup; its entries exist only after this call.
            InitializeComponent();
        }
    }
}
