using System;
using System.Collections.Generic;
using System.Linq;
using AlroRia.Chart;

namespace AlroRia.Spreadsheet.Chart
{
	/// <summary>
	/// Chart numbers read from a range of the sheet: the formula is the range's address, and each
	/// number cell gives a value at its position in the range. A change of the sheet's cells that
	/// changes the range's numbers is told as a change of the values.
	/// </summary>
	public class RangeNumericReference : NumericReference
	{
		private readonly Range _range;
		// The range's numbers by position, as last told.
		private List<double?> _numbers;

		public RangeNumericReference(Range range)
		{
			_range = range;
			_numbers = ReadNumbers();
			range.Worksheet.CellContentChanged += onCellContentChanged;
		}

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

		private List<double?> ReadNumbers()
		{
			return _range.GetAllCells().Select(c => c.Value as double?).ToList();
		}

		private void onCellContentChanged(object sender, EventArgs e)
		{
			List<double?> numbers = ReadNumbers();
			if (numbers.SequenceEqual(_numbers))
				return;
			_numbers = numbers;
			OnValueChanged();
		}
	}
}
