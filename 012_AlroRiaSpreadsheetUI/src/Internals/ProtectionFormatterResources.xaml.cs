/*
 * Code-behind for a resource dictionary whose XAML content is loaded by its constructor.
 */
using System.Windows;

namespace AlroRia.Spreadsheet.UI.Internals
{
    public partial class ProtectionFormatterResources : ResourceDictionary
    {
        public ProtectionFormatterResources()
        {
            InitializeComponent();
        }
    }
}
