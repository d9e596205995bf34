/*
 * Row counterpart of the column reference. The anchor row in DimensionReference stays fixed while
 * extension and held moves change the other edge of a full-row range.
 */
using System;
using AlroRia.Spreadsheet.Expressions;
using AlroRia.Spreadsheet.Parsing;
namespace AlroRia.Spreadsheet.UI.Internals
{	
	using AlroRia.UI;
	class FormulaRowsReference: FormulaDimensionsReference<Row, Column>
	{
		public override void ToggleLock()
		{
			Console.WriteLine("todo");
		}

		internal FormulaRowsReference(Token t, FullRangeReference<Row, Column> rangeReference, Formula owner): base(t, rangeReference, owner)
		{
			this.DimensionReference = new AnchoredRowReference(rangeReference.Range.TopLeftCell.Row, false);
		}

		/// <summary>
		/// Building from a single row also sets a one-row range.
		/// </summary>
		public FormulaRowsReference(Token t, RowReference cr, Formula owner): base(t, cr, owner)
		{
			RangeReference = new FullRowRangeReference(cr, cr);
		}

		internal override void Extend(CellAddress address, ResizerType type)
		{
			// When no anchor is set, Extend does nothing.
			if (this.DimensionReference != null)
			{
				// Dragging back onto the anchor row collapses the range to that row. If the range
				// already spans one row, nothing changes.
				if (DimensionReference.Anchor.Index == address.Row)
				{
					if (this.RangeReference.Range.RowSpan == 1)
						return;
					var range = this.DimensionReference;
					this.RangeReference = new FullRowRangeReference(range, range);
					return;
				}
				// The subtraction uses column 0 so only the row distance changes; for example,
				// anchor row 2 dragged to row 5 offsets it by 3 rows.
				var dim2 = (RowReference)this.DimensionReference.OffsetDim(address - new CellAddress(this.DimensionReference.Anchor.Index, 0));
				this.RangeReference = new FullRowRangeReference(this.DimensionReference, dim2);
			}
		}

		internal override void Move(NavigationDirection navigationDirection, bool hold)
		{
			if (hold)
			{
				// With hold, whichever edge row is not the anchor is stepped through the neighbor
				// of its column-0 cell. Without hold, the anchor moves one step and the range is
				// reset to that row.
				var topLeft = this.DimensionReference.Anchor;
				var col1 = ((FullRowRange)RangeReference.Range).FirstRow;
				var col2 = ((FullRowRange)RangeReference.Range).LastRow;
				var col = (col1 == topLeft) ? col2 : col1;
				var cell = col.Worksheet[col.Index, 0];
				cell = cell.GetNeighbor(navigationDirection);
				if (cell == null)
					return;
				RangeReference = new FullRowRangeReference(new AnchoredRowReference(topLeft, false), new AnchoredRowReference(cell.Row, false));
			}
			else
			{
				DimensionReference = DimensionReference.OffsetDim(GetRelativeAddress(navigationDirection));
				RangeReference = new FullRowRangeReference(this.DimensionReference, this.DimensionReference);
			}
		}
	}
}
