/*
 * Checks that dragging a one-cell anchor by exactly one column's width and one row's height moves
 * it to the next cell, keeps its offsets and size, and raises a single change notice.
 */
using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.Drawing;
using Xunit;
using static AlroRia.Tests.Sheets;

namespace AlroRia.Tests
{
	public class AnchorTests
	{
		[Fact]
		public void DraggingAnAnchorMovesItByCellsAndTellsTheDrawingLayer()
		{
			Worksheet sheet = NewSheet();
			var anchor = new OneCellAnchor(sheet) { Cell = new CellAddress(2, 2), ColumnOffset = 5, RowOffset = 4, Width = 100, Height = 50 };
			int notices = 0;
			anchor.PropertyChanged += (s, e) => notices++;

			// One column and one row further: the next cell, the same offsets in it, the same size.
			anchor.Drag(sheet.Columns[3].Offset - sheet.Columns[2].Offset, sheet.Rows[3].Offset - sheet.Rows[2].Offset);

			Assert.Equal(new CellAddress(3, 3), anchor.Cell);
			Assert.Equal(5, anchor.ColumnOffset, 6);
			Assert.Equal(4, anchor.RowOffset, 6);
			Assert.Equal(100, anchor.Width, 6);
			Assert.Equal(50, anchor.Height, 6);
			// Exactly one PropertyChanged notice is expected for the whole drag.
			Assert.Equal(1, notices);
		}
	}
}
