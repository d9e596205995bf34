using System.Windows;
using System.Windows.Controls;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Template of the workbook protection dialog. A PasswordBox does not bind, so its text is
    /// handed to the view model on every change.
    /// </summary>
    public partial class WorkbookProtectionResources : ResourceDictionary
    {
        public WorkbookProtectionResources()
        {
            InitializeComponent();
        }

        private void onPasswordChanged(object sender, RoutedEventArgs e)
        {
            var box = (PasswordBox)sender;
            ((WorkbookProtectionViewModel)box.DataContext).Password = box.Password;
        }
    }
}
