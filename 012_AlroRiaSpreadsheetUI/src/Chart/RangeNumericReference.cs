using System.Collections.Generic;
using AlroRia.Chart;

namespace AlroRia.Spreadsheet.Chart
{
	/// <summary>
	/// Chart numbers read from a range of the sheet: the formula is the range's address, and each
	/// number cell gives a value at its position in the range. A change of the sheet's cells tells
	/// that the values may have changed.
	/// </summary>
	public class RangeNumericReference : NumericReference
	{
		private readonly Range _range;

		public RangeNumericReference(Range range)
		{
			_range = range;
			range.Worksheet.CellContentChanged += (s, e) => OnValueChanged();
		}

		public Range Range { get { return _range; } }

		public override string Formula
		{
			get { return _range.FullLabel; }
		}

		public override IEnumerable<NumericValue> NumericValues
		{
			get
			{
				int index = 0;
				foreach (var cell in _range.GetAllCells())
				{
					if (cell.Value is double)
						yield return new NumericValue(index, (double)cell.Value);
					index++;
				}
			}
		}
	}
}
