namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A note attached to a cell, shown in a box placed by its margins (in points) from the cell.
	/// </summary>
	public class Comment
	{
		public Comment(Cell cell)
		{
			Cell = cell;
		}

		/// <summary>
		/// A comment to be given to a cell.
		/// </summary>
		public Comment()
		{
		}

		public Cell Cell { get; internal set; }
		public RichTextParagraph Text { get; set; }
		public string Author { get; set; }
		public double Width { get; set; } = 108;
		public double Height { get; set; } = 60;
		public double LeftMargin { get; set; } = 12;
		public double TopMargin { get; set; } = -6;
		public bool IsVisible { get; set; }
	}
}
