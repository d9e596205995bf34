using System.Collections.Generic;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A rectangle of a worksheet shown at once: a pane of the window or a printed page.
	/// </summary>
	public interface IWorksheetFragment
	{
		Worksheet Worksheet { get; }

		/// <summary>
		/// The index of the first row and of the first column shown.
		/// </summary>
		int Top { get; }
		int Left { get; }

		/// <summary>
		/// The size the fragment needs, null when it takes what it is given.
		/// </summary>
		double? DesiredWidth { get; }
		double? DesiredHeight { get; }

		IEnumerable<Row> GetRows();
		IEnumerable<Column> GetColumns();
		IEnumerable<Cell> GetCells();

		/// <summary>
		/// Whether the cell lies in the part shown.
		/// </summary>
		bool Contains(Cell cell);
	}
}
