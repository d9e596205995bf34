namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Draws a bar in the cells, as long as the value is large.
	/// </summary>
	public class DataBarFormattingRule : ConditionalFormattingRule
	{
		public DataBarFormattingRule()
		{
		}

		public DataBarFormattingRule(SpreadsheetColor color)
		{
			Color = color;
		}

		public SpreadsheetColor Color { get; set; }

		public DataBar DataBar { get; } = new DataBar();

		/// <summary>
		/// A number gets a bar.
		/// </summary>
		internal override bool Applies(Cell cell, ConditionalFormatting formatting)
		{
			return cell.Value is double;
		}
	}
}
