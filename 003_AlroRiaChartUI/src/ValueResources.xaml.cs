/*
 * Code-behind for a value resource dictionary; the constructor loads its XAML-defined resources
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace AlroRia.Chart.UI
{
    public partial class ValueResources : ResourceDictionary
    {
        #region Construction
        public ValueResources()
        {
            this.InitializeComponent();
        }
        #endregion
    }
}
