using System;
using AlroRia.Spreadsheet.UI.Internals.Resources;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Works out which cells a paste fills.
    /// </summary>
    public static class PasteManager
    {
        /// <summary>
        /// A selection of one cell gets a block the size of the copy starting there; a selection
        /// whose height and width are whole multiples of the copy's is filled with repeats of it.
        /// Any other selection cannot take the copy and throws an ApplicationException.
        /// </summary>
        public static Range GetPasteTarget(Range copied, Range selection)
        {
            if (selection.RowSpan == 1 && selection.ColumnSpan == 1)
                return copied.Projected(selection.Worksheet, selection.TopLeftCell.Address - copied.TopLeftCell.Address);
            if (selection.RowSpan % copied.RowSpan == 0 && selection.ColumnSpan % copied.ColumnSpan == 0)
                return selection;
            throw new ApplicationException(UIStringTable.InvalidPasteShape);
        }
    }
}
