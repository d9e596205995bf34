namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A document: one workbook computed with the functions of its context.
	/// </summary>
	public class SpreadsheetDocument
	{
		private readonly SpreadsheetContext _context;
		private readonly Workbook _workbook;

		public SpreadsheetDocument(SpreadsheetContext context)
		{
			_context = context;
			_workbook = new Workbook(this);
		}

		public SpreadsheetContext Context { get { return _context; } }
		public Workbook Workbook { get { return _workbook; } }
		public string FileName { get; set; }

		/// <summary>
		/// The file name without its folder, or a name for a new document.
		/// </summary>
		public string Name
		{
			get { return string.IsNullOrEmpty(FileName) ? "Book1" : System.IO.Path.GetFileName(FileName); }
		}

		/// <summary>
		/// Whether the document changed since it was opened or saved.
		/// </summary>
		public bool IsDirty { get; set; }

		/// <summary>
		/// The format the document was opened from or saved to last; null for a new document.
		/// </summary>
		public SpreadsheetFormat Format { get; private set; }

		public void SetFormat(SpreadsheetFormat format)
		{
			Format = format;
		}
	}
}
