/*
 * Turns the dialog's radio buttons into the RangeInsertionType... no, into a RangeDeletionType,
 * read through Type after the user has chosen how cells are deleted.
 */
using System.Windows.Controls;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Asks how cells are deleted.
    /// </summary>
    public partial class DeleteRangeControl : UserControl
    {
        public DeleteRangeControl()
        {
            InitializeComponent();
        }

        public RangeDeletionType Type
        {
            get
            {
                // The buttons are checked in order, so the first checked one wins; with left, row
                // and column all unchecked, the answer is shift cells up.
                if (left.IsChecked == true) return RangeDeletionType.ShiftCellsLeft;
                if (row.IsChecked == true) return RangeDeletionType.EntireRow;
                if (column.IsChecked == true) return RangeDeletionType.EntireColumn;
                return RangeDeletionType.ShiftCellsUp;
            }
        }
    }
}
