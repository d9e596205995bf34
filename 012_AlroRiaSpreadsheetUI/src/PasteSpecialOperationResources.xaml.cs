using System.Windows;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Template of the Paste Special dialog: what is pasted, and whether it is transposed.
    /// </summary>
    public partial class PasteSpecialOperationResources : ResourceDictionary
    {
        public PasteSpecialOperationResources()
        {
            InitializeComponent();
        }
    }
}
