namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The formatting of cells, rows or columns.
	/// </summary>
	public class CellFormattingRecord : FormattingRecord
	{
		public CellFormattingRecord Clone()
		{
			var record = new CellFormattingRecord();
			record.CopyFrom(this);
			return record;
		}

		public void SetParent(StyleFormattingRecord parent)
		{
			Parent = parent;
		}

		/// <summary>
		/// Takes from the parent style what this record does not set.
		/// </summary>
		public void ApplyForParent()
		{
			if (Parent == null)
				return;
			if (Format == null) Format = Parent.Format;
			if (Font == null) Font = Parent.Font;
			if (Background == null) Background = Parent.Background;
			if (Borders == null) Borders = Parent.Borders;
			if (Foreground == null) Foreground = Parent.Foreground;
			if (FontFamily == null) FontFamily = Parent.FontFamily;
		}
	}
}
