using System.Collections.Generic;
using System.Linq;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A small chart drawn in a cell, of the values of a range.
	/// </summary>
	public class SparkLine
	{
		public Cell Target { get; private set; }
		public Range Source { get; private set; }

		/// <summary>
		/// The values of the source, row by row.
		/// </summary>
		public IEnumerable<object> GetValues()
		{
			return Source.GetAllCells().Select(c => c.Value);
		}
	}
}
