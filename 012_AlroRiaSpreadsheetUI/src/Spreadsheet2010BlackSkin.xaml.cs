/*
 * Loads the XAML resources of a spreadsheet and Office skin named "Black", and writes a debug
 * trace line each time an instance is created.
 */
using System.Windows;
using AlroRia.UI;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Interaction logic for Spreadsheet2010BlackSkin.xaml
    /// </summary>
    [OfficeSkin]
    [SpreadsheetSkin]
    public partial class Spreadsheet2010BlackSkin : ResourceDictionary, ISkin
    {
        public Spreadsheet2010BlackSkin()
        {
            this.InitializeComponent();
            System.Diagnostics.Debug.WriteLine("Creating " + this);
        }

        public string Name
        {
            get { return "Black"; }
        }
    }
}
