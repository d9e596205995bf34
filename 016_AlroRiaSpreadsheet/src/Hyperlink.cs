using System;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A link of a cell: to an external address, or to a cell of the workbook.
	/// </summary>
	public class Hyperlink
	{
		public Uri ExternalUri { get; set; }
		public Cell Target { get; set; }

		/// <summary>
		/// The cell the link leads to; null for a link outside the workbook.
		/// </summary>
		public Cell TargetCell { get { return Target; } }

		/// <summary>
		/// The text shown for the link; null to show the cell's own.
		/// </summary>
		public string Display { get; set; }
	}
}
