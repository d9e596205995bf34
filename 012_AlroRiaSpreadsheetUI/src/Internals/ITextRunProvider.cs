using System.Collections.Generic;

namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// Cuts a text into runs of one formatting each.
	/// </summary>
	internal interface ITextRunProvider
	{
		IEnumerable<CellTextRun> GetRuns();
	}
}
