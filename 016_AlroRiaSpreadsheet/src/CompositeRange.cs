using System.Collections.Generic;
using System.Linq;
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Several areas of one worksheet, as in a selection made with Ctrl.
	/// </summary>
	public class CompositeRange : Range
	{
		private readonly List<SimpleRange> _ranges;

		public CompositeRange(IEnumerable<SimpleRange> ranges)
		{
			_ranges = ranges.ToList();
		}

		public IList<SimpleRange> Ranges { get { return _ranges.AsReadOnly(); } }

		public override Worksheet Worksheet { get { return _ranges[0].Worksheet; } }
		public override RangeAddress Address { get { return _ranges[0].Address; } }

		public override IEnumerable<SimpleRange> GetSimpleRanges()
		{
			return _ranges;
		}

		/// <summary>
		/// The areas of the composite range with its last one replaced by the given range.
		/// </summary>
		public static CompositeRange CreateWithLast(CompositeRange range, SimpleRange last)
		{
			return new CompositeRange(range._ranges.Take(range._ranges.Count - 1).Concat(new[] { last }));
		}

		public override RangeReference ToReference()
		{
			return new CompositeRangeReference(_ranges.Select(r => r.ToReference()));
		}
	}
}
