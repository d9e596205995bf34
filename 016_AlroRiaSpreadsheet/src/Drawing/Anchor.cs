namespace AlroRia.Spreadsheet.Drawing
{
	/// <summary>
	/// Where a drawing (a picture, a chart, ...) sits on a worksheet. Offsets and sizes are in
	/// the units of row heights and column widths.
	/// </summary>
	public abstract class Anchor
	{
		protected Anchor(Worksheet worksheet)
		{
			Worksheet = worksheet;
		}

		public Worksheet Worksheet { get; private set; }

		/// <summary>
		/// The drawing.
		/// </summary>
		public object Content { get; set; }

		/// <summary>
		/// The cell of the top-left corner; the offsets are from it (from A1 for an absolute
		/// anchor).
		/// </summary>
		public CellAddress Cell { get; set; }
		public double ColumnOffset { get; set; }
		public double RowOffset { get; set; }

		public virtual double ActualWidth { get; set; }
		public virtual double ActualHeight { get; set; }
	}
}
