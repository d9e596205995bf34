/*
 * Dialog content used to enter or edit a defined name, with shared dialog resources merged before
 * its XAML loads.
 */
using System.Windows.Controls;
using AlroRia.UI;
using AlroRia.Spreadsheet.UI.Properties;

namespace AlroRia.Spreadsheet.UI
{
    public partial class NewDefinedNameControl : UserControl
    {
        public NewDefinedNameControl()
        {
            Resources.MergedDictionaries.Add(new DialogResources());
            InitializeComponent();
        }
    }
}
