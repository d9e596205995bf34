namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The formatting of a cell style.
	/// </summary>
	public class StyleFormattingRecord : FormattingRecord
	{
		/// <summary>
		/// The style using this record; null until a style takes it.
		/// </summary>
		public CellStyle Style { get; internal set; }
	}
}
