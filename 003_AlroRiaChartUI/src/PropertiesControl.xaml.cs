/*
 * Code-behind for the properties user control; its constructor only loads the XAML.
 */
namespace AlroRia.Chart.UI
{
    using System.Windows.Controls;

    public partial class PropertiesControl : UserControl
    {
        public PropertiesControl()
        {
            InitializeComponent();
        }
    }
}
