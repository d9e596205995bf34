using System.Collections.Generic;

namespace AlroRia.Spreadsheet.Formats.Biff
{
	/// <summary>
	/// A workbook that formulas refer to through a SupBook record (the workbook itself or an
	/// external one) and the names of its ExternName records, in file order.
	/// </summary>
	internal class ExternalBookContext
	{
		private readonly List<string> _definedNames = new List<string>();

		public ExternalBookContext(Workbook workbook)
		{
			Workbook = workbook;
		}

		public Workbook Workbook { get; private set; }

		public List<string> DefinedNames { get { return _definedNames; } }
	}
}
