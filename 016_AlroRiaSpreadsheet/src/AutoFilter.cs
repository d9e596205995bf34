using System.Collections.Generic;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The filter buttons of a range whose first row is a header, and the criteria of its columns.
	/// </summary>
	public class AutoFilter
	{
		private readonly List<FilterColumn> _columns = new List<FilterColumn>();

		public AutoFilter(Range range)
		{
			Range = range;
		}

		public Range Range { get; private set; }
		public IList<FilterColumn> Columns { get { return _columns; } }
	}
}
