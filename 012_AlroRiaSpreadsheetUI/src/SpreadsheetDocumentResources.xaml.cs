/*
 * Code-behind for a XAML resource dictionary. The constructor only calls InitializeComponent,
 * which loads the resources defined in the markup into this instance.
 */
#region Using Directives

using System.Windows;
using System.Windows.Controls;
using AlroRia.Drawing;
using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.UI.Internals;
using AlroRia.Spreadsheet.UI.Internals.Resources;
using System.Windows.Media.TextFormatting;

#endregion

namespace AlroRia.Spreadsheet.UI
{
    public partial class SpreadsheetDocumentResources:ResourceDictionary
    {
        public SpreadsheetDocumentResources()
        {
            InitializeComponent();
        }

    }
}
