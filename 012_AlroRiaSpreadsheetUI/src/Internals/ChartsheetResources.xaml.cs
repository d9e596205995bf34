/*
 * Code-behind for a resource dictionary whose constructor loads its XAML content.
 */
namespace AlroRia.Spreadsheet.UI.Internals
{
    using System.Windows;

    public partial class ChartsheetResources : ResourceDictionary
    {
        public ChartsheetResources()
        {
            this.InitializeComponent();
        }
    }
}
