using System.Windows;
using System.Windows.Controls;
using AlroRia.UI;
using AlroRia.Drawing.UI;

namespace AlroRia.Spreadsheet.UI {
    public partial class FormulaTabContent : GroupPanel {
        /// <summary>
        /// Only XAML initialization; the tab's content is defined in its markup.
        /// </summary>
        public FormulaTabContent() {
            InitializeComponent();
        }

        /// <summary>
        /// The name managers show the names of the workbook of the worksheet they are given as
        /// DataContext, and start new names from its selection.
        /// </summary>
        void onNameManager(object sender, RoutedEventArgs e) {
            var control = new NameManagerControl { DataContext = SpreadsheetElement.GetWorksheet(sender) };
            WindowServices.ShowDialog(control, "Name Manager", sender as UIElement, o => { }, o => false);
        }

        void onTableNameManager(object sender, RoutedEventArgs e) {
            var control = new TableNameManagerControl { DataContext = SpreadsheetElement.GetWorksheet(sender) };
            WindowServices.ShowDialog(control, "Table Name Manager", sender as UIElement, o => { }, o => false);
        }
    }
}
