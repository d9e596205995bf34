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
        /// to the rule, and Custom Format runs its command, which opens the style dialog over this
        /// one. Done once, on the first Loaded.
        /// </summary>
        private void OnStylesLoaded(object sender, RoutedEventArgs e)
        {
            var box = (ComboBox)sender;
            box.Loaded -= OnStylesLoaded;
            var viewModel = new ConditionalFormattingRuleViewModel((ConditionalFormattingRule)box.DataContext);
            box.ItemsSource = viewModel.Items.ToList();
            box.SelectionChanged += (s, a) =>
            {
                var message = box.SelectedItem as Message;
                if (message != null)
                    message.Command.Execute(box);
                else
                    viewModel.SelectedItem = box.SelectedItem;
            };
            box.SelectedIndex = 0;
        }
    }
}
