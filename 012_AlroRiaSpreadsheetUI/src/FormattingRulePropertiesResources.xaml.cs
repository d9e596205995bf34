using System.Windows;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Template of the dialog that edits a new standard conditional formatting rule.
    /// </summary>
    public partial class FormattingRulePropertiesResources : ResourceDictionary
    {
        public FormattingRulePropertiesResources()
        {
            InitializeComponent();
        }
    }
}
