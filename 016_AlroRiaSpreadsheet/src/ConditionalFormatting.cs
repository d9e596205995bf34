using System.Collections.Generic;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Rules that format the cells of a range by their values; the formulas of the rules are
	/// written for the top-left cell.
	/// </summary>
	public class ConditionalFormatting
	{
		private readonly List<ConditionalFormattingRule> _rules = new List<ConditionalFormattingRule>();

		public Range Range { get; set; }
		public IList<ConditionalFormattingRule> Rules { get { return _rules; } }

		public Cell ReferenceCell
		{
			get { return Range.TopLeftCell; }
		}

		/// <summary>
		/// Where the cell's number lies between the lowest and highest numbers of the range, from 0
		/// to 1; 0 when they are the same.
		/// </summary>
		internal double GetPlace(Cell cell)
		{
			double[] bounds = Range.Worksheet.GetNumberBounds(this);
			double min = bounds[0], max = bounds[1];
			return max > min ? ((double)cell.Value - min) / (max - min) : 0;
		}
	}
}
