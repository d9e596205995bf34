/*
 * Moves a row reference by an offset's row part, keeping its absolute flag.
 */
using System;
using AlroRia.Spreadsheet.Extensibility;

namespace AlroRia.Spreadsheet.Expressions
{
	public abstract class RowReference : DimensionReference<Row, Column>
	{
		protected RowReference(bool isAbsolute)
			: base(isAbsolute)
		{
		}

		public override DimensionReference<Row, Column> OffsetDim(CellRelativeAddress offset)
		{
			// The index is clamped to 0..MaxRowIndex: anchor 1 with offset -3 gives row 0.
			return new AnchoredRowReference(Worksheet.Rows[Math.Max(0, Math.Min(Anchor.Index + offset.Row, CellAddress.MaxRowIndex))], IsAbsolute);
		}
	}
}
