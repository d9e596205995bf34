/*
 * Code-behind for a XAML resource dictionary; constructing it loads the markup through
 * InitializeComponent.
 */
using System.Windows;

namespace AlroRia.Spreadsheet.UI
{
    public partial class ContextMenuResources : ResourceDictionary
    {
        public ContextMenuResources()
        {
            InitializeComponent();
        }
    }
}
