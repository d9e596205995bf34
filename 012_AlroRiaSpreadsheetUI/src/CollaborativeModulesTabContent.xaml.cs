namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Insert tab of the collaborative modules: market data, data from text, charts and pictures.
    /// </summary>
    public partial class CollaborativeModulesTabContent : GroupPanel
    {
        public CollaborativeModulesTabContent()
        {
            InitializeComponent();
        }
    }
}
