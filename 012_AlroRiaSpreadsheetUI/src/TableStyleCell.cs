/*
 * Holds one preview cell: the table style plus its row and column. Every setter is private, so
 * these values are set only by the constructor and stay fixed after creation.
 */
namespace AlroRia.Spreadsheet.UI
{
	internal class TableStyleCell
	{
		private TableStyle _Style;

		public TableStyle Style
		{
			get { return _Style; }
			private set { _Style = value; }
		}

		private int _Row;

		public int Row
		{
			get { return _Row; }
			private set { _Row = value; }
		}
	 

		private int _Column;

		public int Column
		{
			get { return _Column; }
			private set { _Column = value; }
		}
	

		public TableStyleCell(TableStyle style, int row, int column)
		{
			Style = style;
			Row = row;
			Column = column; 
		}
    }
}
