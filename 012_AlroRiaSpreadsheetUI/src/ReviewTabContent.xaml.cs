namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Review tab: comment and protection commands.
    /// </summary>
    public partial class ReviewTabContent : GroupPanel
    {
        public ReviewTabContent()
        {
            InitializeComponent();
        }
    }
}
