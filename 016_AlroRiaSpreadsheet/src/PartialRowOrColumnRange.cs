using System.Collections.Generic;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The part of one row, or of one column, that lies in a range, as sorting compares them.
	/// </summary>
	public class PartialRowOrColumnRange
	{
		public PartialRowOrColumnRange(IList<Cell> cells)
		{
			Cells = cells;
		}

		/// <summary>
		/// The cells, from the start of the range.
		/// </summary>
		public IList<Cell> Cells { get; private set; }
	}
}
