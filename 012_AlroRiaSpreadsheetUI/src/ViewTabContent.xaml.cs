/*
 * Code-behind for the View tab's group panel; each toggle button that wires the Loaded handler
 * gets its IsChecked binding back after the user clicks it.
 */
using AlroRia.Chart.UI;
using AlroRia.UI;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Interaction logic for ViewTabContent.xaml
    /// </summary>
    public partial class ViewTabContent : GroupPanel
    {
        public ViewTabContent()
        {
            InitializeComponent();
        }

        private void ToggleButton_Loaded(object sender, RoutedEventArgs e)
        {
            ToggleButton b = (ToggleButton)sender;
            // The binding is captured once, at load, so the button must already have an IsChecked
            // binding by then.
            BindingExpression exp = b.GetBindingExpression(ToggleButton.IsCheckedProperty);
            // A click writes IsChecked as a local value, which replaces a one-way binding; setting
            // the same Binding again after each click makes the button follow its source again.
            b.Click += delegate
            {
                b.SetBinding(ToggleButton.IsCheckedProperty, exp.ParentBinding); // reinstall binding
            };
        }

    }
}
