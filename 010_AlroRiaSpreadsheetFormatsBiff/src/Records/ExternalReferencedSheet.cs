namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	using AlroRia.Spreadsheet;

	/// <summary>
	///   <para>An ExternalReferencedSheet describes a range of Sheet in an external Book</para>
	/// </summary>
	internal class ExternalReferencedSheet
	{
		/// <summary>
		/// Book may be null when the XTI's book index has no matching external book context; tab
		/// indexes are stored as read and never range-checked here.
		/// </summary>
		readonly AlroRia.Spreadsheet.Workbook _book;
		readonly int _firstTabIndex;
		readonly int _lastTabIndex;

		/// <summary>
		///   <para>An ExternalReferencedSheet describes a range of Sheet in an external Book</para>
		/// </summary>
		public ExternalReferencedSheet(AlroRia.Spreadsheet.Workbook book, int firstTabIndex, int lastTabIndex)
		{
			this._book = book;
			this._firstTabIndex = firstTabIndex;
			this._lastTabIndex = lastTabIndex;
		}

		public int LastTabIndex
		{
			get
			{
				return this._lastTabIndex;
			}
		}

		public int FirstTabIndex
		{
			get
			{
				return this._firstTabIndex;
			}
		}
		public AlroRia.Spreadsheet.Workbook Book
		{
			get
			{
				return this._book;
			}
		}
	}
}
