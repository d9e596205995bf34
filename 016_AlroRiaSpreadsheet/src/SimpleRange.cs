using System.Collections.Generic;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A range of one rectangular area.
	/// </summary>
	public abstract class SimpleRange : Range
	{
		public override IEnumerable<SimpleRange> GetSimpleRanges()
		{
			yield return this;
		}

		/// <summary>
		/// The same shape moved by the offset, on the given worksheet; whole rows stay whole rows
		/// and whole columns whole columns.
		/// </summary>
		public SimpleRange ProjectedSimple(Worksheet worksheet, CellRelativeAddress offset)
		{
			RangeAddress a = Address;
			if (this is FullRowRange)
				return new FullRowRange(worksheet.Rows[a.TopLeft.Row + offset.Row], worksheet.Rows[a.BottomRight.Row + offset.Row]);
			if (this is FullColumnRange)
				return new FullColumnRange(worksheet.Columns[a.TopLeft.Column + offset.Column], worksheet.Columns[a.BottomRight.Column + offset.Column]);
			return CellsRange.Create(worksheet, new RangeAddress(a.TopLeft + offset, a.BottomRight + offset));
		}
	}
}
