using System.Linq;
using System.Windows;
using System.Windows.Controls;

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

        /// <summary>
        /// Offers the styles of the rule's view model, starting on the first: the one chosen is given
        /// to the rule, and Custom Format opens the style dialog.
        /// </summary>
        private void OnStylesLoaded(object sender, RoutedEventArgs e)
        {
            var box = (ComboBox)sender;
            var viewModel = new ConditionalFormattingRuleViewModel((ConditionalFormattingRule)box.DataContext);
            box.ItemsSource = viewModel.Items.ToList();
            box.SelectionChanged += (s, a) => viewModel.SelectedItem = box.SelectedItem;
            box.SelectedIndex = 0;
        }
    }
}
