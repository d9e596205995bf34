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
    }
}
