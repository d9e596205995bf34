namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Data tab: getting data, sorting, filtering, validation and grouping commands.
    /// </summary>
    public partial class DataTabContent : GroupPanel
    {
        public DataTabContent()
        {
            InitializeComponent();
        }
    }
}
