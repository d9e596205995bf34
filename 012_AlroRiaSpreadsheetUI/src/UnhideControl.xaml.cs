/*
 * Code-behind for a dialog control that lists worksheets and puts focus on that list when the
 * control is created.
 */
using System.Windows.Controls;
using DevExpress.Xpf.Docking;
using System.Windows;
using AlroRia.UI;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Interaction logic for UnhideControl.xaml
    /// </summary>
    public partial class UnhideControl : UserControl
    {
        public UnhideControl()
        {
            // The dialog resources are merged before InitializeComponent so that the XAML's static
            // resource references can find them while it loads.
            Resources.MergedDictionaries.Add(new DialogResources());
            InitializeComponent();
            this.Worksheets.Focus();
        }
    }
}
