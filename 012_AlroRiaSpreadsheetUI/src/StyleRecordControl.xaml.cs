/*
 * Code-behind for a user control whose layout comes from its XAML, loaded by InitializeComponent
 * in the constructor.
 */
#region Using Directives

using System.Windows.Controls;
using System.Windows;
using AlroRia.Drawing;

#endregion

namespace AlroRia.Spreadsheet.UI
{
    public partial class StyleRecordControl:UserControl
    {
        public StyleRecordControl()
        {
            InitializeComponent(); 
        }

    }
}
