using System.Windows.Controls;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Asks for a row height or a column width, typed in TextBox.
    /// </summary>
    public partial class SetDimensionControl : UserControl
    {
        public SetDimensionControl()
        {
            InitializeComponent();
            Loaded += delegate { TextBox.Focus(); TextBox.SelectAll(); };
        }
    }
}
