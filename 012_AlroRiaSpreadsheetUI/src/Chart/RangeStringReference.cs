using System.Collections.Generic;
using System.Linq;
using AlroRia.Chart;

namespace AlroRia.Spreadsheet.Chart
{
	/// <summary>
	/// Chart texts (category names, a series name) read from a range of the sheet: the formula is
	/// the range's address and the cache holds the cells' texts as they were when it was made.
	/// </summary>
	public class RangeStringReference : StringReference
	{
		private readonly Range _range;

		public RangeStringReference(Range range)
		{
			_range = range;
			var cache = new StringLiteral();
			cache.Points.AddRange(range.GetAllCells().Select((c, i) => new KeyValuePair<int, string>(i, c.Text)));
			cache.PointCount = cache.Points.Count;
			Cache = cache;
		}

		public override string Formula
		{
			get { return _range.FullLabel; }
		}
	}
}
