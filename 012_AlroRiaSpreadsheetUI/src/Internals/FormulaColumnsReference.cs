/*
 * A formula reference to one or more whole columns, built on the dimension base class with Column
 * as the selected dimension. DimensionReference holds the anchor column and RangeReference holds
 * the covered span. Extend and held Move rebuild the range from that anchor, so the anchor column
 * stays fixed while the opposite edge moves.
 */
using System;
using System.Diagnostics.Contracts;
using AlroRia.Spreadsheet.Expressions;
using AlroRia.Spreadsheet.Parsing;
namespace AlroRia.Spreadsheet.UI.Internals
{
	using AlroRia.UI;
	class FormulaColumnsReference: FormulaDimensionsReference<Column, Row>
	{
		public override void ToggleLock()
		{
			Console.WriteLine("todo");
		}

		/// <summary>
		/// A range-based construction takes the range's first column as the anchor.
		/// </summary>
		internal FormulaColumnsReference(Token t, FullRangeReference<Column, Row> rangeReference, Formula owner): base(t, rangeReference, owner)
		{
			this.DimensionReference = new AnchoredColumnReference(rangeReference.Range.TopLeftCell.Column, false);
		}

		/// <summary>
		/// A single-column construction also builds a one-column range, so both constructors leave
		/// RangeReference set.
		/// </summary>
		public FormulaColumnsReference(Token t, ColumnReference cr, Formula owner): base(t, cr, owner)
		{
			this.RangeReference = new FullColumnRangeReference(cr, cr);
		}

		internal override void Extend(CellAddress address, ResizerType type)
		{
			if (this.DimensionReference != null)
			{
				// Dragging back onto the anchor column collapses the range to that column alone.
				// If the range already spans one column, nothing changes.
				if (this.DimensionReference.Anchor.Index == address.Column)
				{
					if (RangeReference.Range.ColumnSpan == 1)
						return;
					var range = this.DimensionReference;
					this.RangeReference = new FullColumnRangeReference(range, range);
					return;
				}
				// The target column is reached by offsetting the anchor by the column distance.
				// Row 0 is used in the subtraction so that only the column part differs.
				ColumnReference dim2 = (ColumnReference)this.DimensionReference.OffsetDim(address - new CellAddress(0, this.DimensionReference.Anchor.Index));
				this.RangeReference = new FullColumnRangeReference(this.DimensionReference, dim2);
			}
			else
			{
				// Without an anchor, the range runs from its current first column to the column at
				// the target index.
				var i1 = this.RangeReference.Range.TopLeftCell.Column.Index;
				var i2 = address.Column;                
				this.RangeReference = new FullColumnRangeReference(new AnchoredColumnReference(this.Worksheet.Columns[i1], false) , new AnchoredColumnReference(this.Worksheet.Columns[i2], false));
			}
		}

		internal override void Move(NavigationDirection navigationDirection, bool hold)
		{
			if (hold)
			{
				var topLeft = this.DimensionReference.Anchor;
				var col1 = ((FullColumnRange)RangeReference.Range).FirstColumn;
				var col2 = ((FullColumnRange)RangeReference.Range).LastColumn;
				// With hold, whichever of the first and last columns is not the anchor is stepped
				// through the neighbor of its row-0 cell. Without hold, the anchor moves one step
				// and the range is reset to that one column.
				var col = (col1 == topLeft) ? col2 : col1;
				var cell = col.Worksheet[0, col.Index];
				cell = cell.GetNeighbor(navigationDirection);
				if (cell == null)
					return;
				RangeReference = new FullColumnRangeReference(new AnchoredColumnReference(topLeft, false), new AnchoredColumnReference(cell.Column, false));
			}
			else
			{
				DimensionReference = DimensionReference.OffsetDim(GetRelativeAddress(navigationDirection));
				RangeReference = new FullColumnRangeReference(this.DimensionReference, this.DimensionReference);
			}
		}
	}
}
