using System;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Thrown when a formula would read, directly or through other formulas, the cell it is
	/// entered in.
	/// </summary>
	public class CircularReferenceException : Exception
	{
		public CircularReferenceException(Cell cell)
			: base("The formula of " + cell.FullLabel + " refers to itself.")
		{
			Cell = cell;
		}

		public Cell Cell { get; private set; }
	}
}
