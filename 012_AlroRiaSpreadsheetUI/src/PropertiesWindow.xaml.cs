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

        private void onOK(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
