/*
 * Pairs a range with a cell; both are fixed at construction and exposed through read-only
 * properties.
 */
namespace AlroRia.Spreadsheet.UI 
{
	public class SelectionAndActiveCell 
	{
		private readonly Range _range;
		private readonly Cell _cell;

		public SelectionAndActiveCell(Range range, Cell cell)
		{
			_range = range;
			_cell = cell;
		}
		public Range Range { get { return _range; } }
		public Cell Cell { get { return _cell; } }
	}
}
