namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Interaction logic for SpreadsheetStatusBar.xaml
    /// </summary>
    public partial class SpreadsheetStatusBar
    {
        public SpreadsheetStatusBar()
        {
            // Loads the dictionary markup; its entries exist only after this call.
            InitializeComponent();
        }
    }
}
