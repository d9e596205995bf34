namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Where a formula stands when it is computed or shown outside a calculation: a cell, a
	/// worksheet or a whole workbook.
	/// </summary>
	public abstract class EvaluationScope
	{
		/// <summary>
		/// The worksheet of the formula; for a workbook, its first worksheet.
		/// </summary>
		public abstract Worksheet Worksheet { get; }

		/// <summary>
		/// The cell relative references are taken from; null outside a cell.
		/// </summary>
		public virtual Cell Cell
		{
			get { return null; }
		}
	}
}
