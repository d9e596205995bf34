/*
 * Moves a column reference by an offset's column part, keeping its absolute flag.
 */
using System;
using AlroRia.Spreadsheet.Extensibility;

namespace AlroRia.Spreadsheet.Expressions
{
	public abstract class ColumnReference : DimensionReference<Column, Row>
	{
		protected ColumnReference(bool isAbsolute)
			: base(isAbsolute)
		{
		}

		public override DimensionReference<Column, Row> OffsetDim(CellRelativeAddress offset)
		{
			// The index is clamped to 0..MaxColumnIndex: anchor 2 with offset -5 gives column 0.
			return new AnchoredColumnReference(Worksheet.Columns[Math.Max(0, Math.Min(Anchor.Index + offset.Column, CellAddress.MaxColumnIndex))], IsAbsolute);
		}
	}
}
