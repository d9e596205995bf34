using System.Windows.Controls;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Chooses where a sheet goes: before one of the workbook's sheets, or at the end (the last
    /// entry, whose index is the sheet count), and whether it is copied rather than moved.
    /// </summary>
    public partial class MoveOrCopySheetControl : UserControl
    {
        public MoveOrCopySheetControl(Sheet sheet)
        {
            InitializeComponent();
            foreach (Sheet s in sheet.Workbook.Sheets)
                sheets.Items.Add(s.Name);
            sheets.Items.Add("(move to end)");
        }

        /// <summary>
        /// Index of the sheet to insert before.
        /// </summary>
        public int SelectedIndex
        {
            get { return sheets.SelectedIndex; }
            set { sheets.SelectedIndex = value; }
        }

        public bool CreateACopy
        {
            get { return copy.IsChecked == true; }
        }
    }
}
