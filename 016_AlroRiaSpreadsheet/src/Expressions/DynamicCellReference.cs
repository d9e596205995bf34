namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// A reference to a cell made while a formula is edited, as the user points at cells.
	/// </summary>
	public class DynamicCellReference : CellReference
	{
		public DynamicCellReference(RowReference row, ColumnReference column)
			: base(row, column)
		{
		}
	}
}
