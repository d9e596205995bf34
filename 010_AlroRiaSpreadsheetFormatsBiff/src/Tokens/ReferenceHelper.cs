using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// Row and column references of a stored location, relative parts taken as offsets from the
    /// target cell.
    /// </summary>
    internal static class ReferenceHelper
    {
        public static AnchoredRowReference GetAnchoredRowReference(Worksheet worksheet, RgceLocRel location, Cell target)
        {
            if (location.IsRelativeRow)
                return new AnchoredRowReference(worksheet.Rows[target.Address.Row + location.RowOffset], false);
            return new AnchoredRowReference(worksheet.Rows[location.RowIndex], true);
        }

        public static AnchoredColumnReference GetAnchoredColumnReference(Worksheet worksheet, RgceLocRel location, Cell target)
        {
            if (location.IsRelativeColumn)
                return new AnchoredColumnReference(worksheet.Columns[target.Address.Column + location.ColumnOffset], false);
            return new AnchoredColumnReference(worksheet.Columns[location.ColumnIndex], true);
        }

        /// <summary>
        /// A relative column stays an offset; the target is not needed for it.
        /// </summary>
        public static FloatingColumnReference GetFloatingColumnReference(Worksheet worksheet, RgceLocRel location, Cell target)
        {
            if (location.IsRelativeColumn)
                return new FloatingColumnReference(worksheet, location.ColumnOffset, false);
            return new FloatingColumnReference(worksheet, location.ColumnIndex, true);
        }
    }
}
