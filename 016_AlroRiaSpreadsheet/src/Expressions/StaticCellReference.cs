/*
 * Pairs a row and a column reference into a cell reference.
 */
namespace AlroRia.Spreadsheet.Expressions
{
	public class StaticCellReference : CellReference
	{
		public StaticCellReference(RowReference row, ColumnReference column)
			: base(row, column)
		{
		}
	}
}
