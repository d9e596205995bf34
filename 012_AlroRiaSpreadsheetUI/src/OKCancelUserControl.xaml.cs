using System.Windows.Controls;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Wraps the content of a dialog whose OK and Cancel buttons come from the dialog window; the
    /// wrapped control goes into the inner ContentControl named Content.
    /// </summary>
    public partial class OKCancelUserControl : UserControl
    {
        public OKCancelUserControl()
        {
            InitializeComponent();
        }
    }
}
