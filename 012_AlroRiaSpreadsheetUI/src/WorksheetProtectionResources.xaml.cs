using System.Windows;
using System.Windows.Controls;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Template of the worksheet protection dialog. A PasswordBox does not bind, so its text is
    /// handed to the view model on every change.
    /// </summary>
    public partial class WorksheetProtectionResources : ResourceDictionary
    {
        public WorksheetProtectionResources()
        {
            InitializeComponent();
        }

        private void onPasswordChanged(object sender, RoutedEventArgs e)
        {
            var box = (PasswordBox)sender;
            ((WorksheetProtectionViewModel)box.DataContext).Password = box.Password;
        }
    }
}
