namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Home tab: clipboard, font, alignment, number, style, cells, editing and sorting commands.
    /// </summary>
    public partial class HomeTabContent : GroupPanel
    {
        public HomeTabContent()
        {
            InitializeComponent();
        }
    }
}
