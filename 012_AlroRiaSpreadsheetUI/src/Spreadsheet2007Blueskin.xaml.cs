/*
 * Loads the XAML resources of a spreadsheet and Office skin named "Blue"; SpreadsheetBrushes
 * merges a new instance into the application when no spreadsheet skin is present.
 */
using System.Windows;
using AlroRia.UI;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Interaction logic for Spreadsheet2007Skin.xaml
    /// </summary>
    [SpreadsheetSkin]
    [OfficeSkin]
    public partial class Spreadsheet2007BlueSkin : ResourceDictionary, ISkin
    {
        public Spreadsheet2007BlueSkin()
        {
            this.InitializeComponent();
        }

        public string Name
        {
            get { return "Blue"; }
        }
    }
}
