/*
 * Code-behind for a 3-D view resource dictionary; the constructor loads its XAML-defined resources
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace AlroRia.Chart.UI
{
    public partial class View3DResources : ResourceDictionary
    {
        #region Construction
        public View3DResources()
        {
            this.InitializeComponent();
        }
        #endregion
    }
}
