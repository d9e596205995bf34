/*
 * Code-behind for a resource dictionary whose content is defined in XAML and loaded by the
 * constructor.
 */
#region Using Directives

using System.Windows;
using System.Windows.Controls;

using AlroRia.Drawing; 
using AlroRia.Spreadsheet.UI.Internals; 

#endregion

namespace AlroRia.Spreadsheet.UI
{
    public partial class TableStyleResources:ResourceDictionary
    {
        public TableStyleResources()
        {
            InitializeComponent(); 
        }

    }

}
