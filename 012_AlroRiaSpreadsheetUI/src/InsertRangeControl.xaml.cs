/*
 * Turns the dialog's radio buttons into a RangeInsertionType, read through Type after the user has
 * chosen how cells are inserted.
 */
using System.Windows.Controls;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Asks how cells are inserted.
    /// </summary>
    public partial class InsertRangeControl : UserControl
    {
        public InsertRangeControl()
        {
            InitializeComponent();
        }

        public RangeInsertionType Type
        {
            get
            {
                // The buttons are checked in order, so the first checked one wins; with right, row
                // and column all unchecked, the answer is shift cells down.
                if (right.IsChecked == true) return RangeInsertionType.ShiftCellsRight;
                if (row.IsChecked == true) return RangeInsertionType.EntireRow;
                if (column.IsChecked == true) return RangeInsertionType.EntireColumn;
                return RangeInsertionType.ShiftCellsDown;
            }
        }
    }
}
