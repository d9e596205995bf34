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
	}
}
