namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The format a table style gives one part of a table.
	/// </summary>
	public class TableStyleElement
	{
		public TableStyleElement(TableStyleElementType type, DifferentialStyleRecord styleRecord)
		{
			Type = type;
			StyleRecord = styleRecord;
		}

		public TableStyleElementType Type { get; private set; }
		public DifferentialStyleRecord StyleRecord { get; set; }
	}
}
