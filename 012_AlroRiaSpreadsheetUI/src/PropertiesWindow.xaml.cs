using System.Windows;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Shows its DataContext through the templates of the resources merged into it, above OK and
    /// Cancel; ShowDialog gives true for OK.
    /// </summary>
    public partial class PropertiesWindow : Window
    {
        public PropertiesWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Focusing the button first commits the editor's pending value, also when OK comes by Enter.
        /// </summary>
        private void onOK(object sender, RoutedEventArgs e)
        {
            ((UIElement)sender).Focus();
            DialogResult = true;
        }
    }
}
