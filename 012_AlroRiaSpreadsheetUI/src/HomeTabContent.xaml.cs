namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Home tab: clipboard, cells, editing and sorting commands.
    /// </summary>
    public partial class HomeTabContent : GroupPanel
    {
        public HomeTabContent()
        {
            InitializeComponent();
        }
    }
}
