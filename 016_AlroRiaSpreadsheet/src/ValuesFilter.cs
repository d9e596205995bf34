using System.Collections.Generic;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A criterion keeping the rows whose value is one of the given values or falls in one of the
	/// given date groups.
	/// </summary>
	public class ValuesFilter : Filter
	{
		private readonly List<string> _filters = new List<string>();
		private readonly List<string> _dateGroupItems = new List<string>();

		public IList<string> Filters { get { return _filters; } }
		public IList<string> DateGroupItems { get { return _dateGroupItems; } }
	}
}
