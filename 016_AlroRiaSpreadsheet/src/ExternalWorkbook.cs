using System.Collections.Generic;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Another workbook as its link knows it: the names of its sheets, which hold the cached
	/// values of the cells that formulas refer to.
	/// </summary>
	public class ExternalWorkbook : Workbook
	{
		private readonly List<ExternalSheetName> _sheetNames = new List<ExternalSheetName>();

		public ExternalWorkbook(ExternalLink link, SpreadsheetDocument document)
			: base(document, false)
		{
			Link = link;
		}

		public ExternalLink Link { get; private set; }
		public IList<ExternalSheetName> SheetNames { get { return _sheetNames; } }
	}
}
