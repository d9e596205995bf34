using System;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A link of a cell to somewhere outside the workbook was followed.
	/// </summary>
	public class LinkNavigateEventArgs : EventArgs
	{
		public LinkNavigateEventArgs(Cell cell, Uri uri)
		{
			Cell = cell;
			Uri = uri;
		}

		public Cell Cell { get; private set; }
		public Uri Uri { get; private set; }
	}
}
