/*
 * Checks view helpers of the spreadsheet UI: where a paste lands and which table style element
 * colours a cell. It also checks paper sizes in pixels and how the paginator splits the print area
 * into pages. The remaining tests cover how panes follow scrolling and freezing, and how a dropped
 * selection moves its cells. The Cells helper builds a range from a top-left corner and a size,
 * and most tests use it to state expected addresses.
 */
using System;
using System.Linq;
using AlroRia.Core;
using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.UI;
using Xunit;
using static AlroRia.Tests.Sheets;

namespace AlroRia.Tests
{
	public class ViewHelperTests
	{
		/// <summary>
		/// For example, (4, 1, 2, 3) spans rows 4 to 5 and columns 1 to 3, which is B5:D6. With a
		/// size below 1 the bottom-right corner would fall before the top-left one.
		/// </summary>
		private static Range Cells(Worksheet sheet, int row, int column, int rows, int columns)
		{
			return CellsRange.Create(sheet, new RangeAddress(new CellAddress(row, column), new CellAddress(row + rows - 1, column + columns - 1)));
		}

		[Fact]
		public void PasteTargetIsTheCopySizeAtOneCellOrARepeatingSelection()
		{
			Worksheet sheet = NewSheet();
			Range copied = Cells(sheet, 0, 0, 2, 3);
			// A single target cell takes the copy's size, so a 2 by 3 copy pasted at B5 fills
			// B5:D6.
			Assert.Equal(Cells(sheet, 4, 1, 2, 3).Address, PasteManager.GetPasteTarget(copied, Cells(sheet, 4, 1, 1, 1)).Address);
			Range twice = Cells(sheet, 10, 0, 4, 6);
			// A 4 by 6 selection is the 2 by 3 copy repeated twice each way, so it is kept as the
			// target.
			Assert.Equal(twice.Address, PasteManager.GetPasteTarget(copied, twice).Address);
			// Three rows are not a whole multiple of the copy's two, so the target is refused with
			// an ApplicationException.
			Assert.Throws<ApplicationException>(() => PasteManager.GetPasteTarget(copied, Cells(sheet, 10, 0, 3, 3)));
		}

		[Fact]
		public void TableLayoutPicksTheCoveringElementOfHighestPrecedence()
		{
			var style = new TableStyle("Test");
			Func<TableStyleElementType, TableStyleElement> add = type =>
			{
				var e = new TableStyleElement(type, new DifferentialStyleRecord { Background = new PatternFill(PatternType.Solid) });
				style.Elements.Add(e);
				return e;
			};
			var whole = add(TableStyleElementType.WholeTable);
			var header = add(TableStyleElementType.HeaderRow);
			var stripe = add(TableStyleElementType.FirstRowStripe);
			var firstColumn = add(TableStyleElementType.FirstColumn);
			style.Elements.Add(new TableStyleElement(TableStyleElementType.TotalRow, new DifferentialStyleRecord()));
			// The layout spans rows and columns 0 to 4. The checks below show the header on row 0,
			// the first column, a first-row stripe on row 1, and the total row on row 4.
			var info = new TableLayoutInfo(style, new RangeAddress(new CellAddress(0, 0), new CellAddress(4, 4)), true, true, 1, 1, true, true);
			// Only elements whose format has a background count here.
			Func<int, int, TableStyleElement> at = (r, c) => info.GetElementFor(new CellAddress(r, c), d => d.Background != null);
			Assert.Same(header, at(0, 0));
			// Where both apply, the first column takes precedence over the row stripe: A2 gets
			// firstColumn while C2 gets the stripe.
			Assert.Same(firstColumn, at(1, 0));
			Assert.Same(stripe, at(1, 2));
			// With stripes one row high, row 2 is in the second, unformatted stripe, which leaves
			// only the whole-table element.
			Assert.Same(whole, at(2, 2));
			// The total row's format has no background, so the test passes over it.
			Assert.Same(whole, at(4, 2));
			// Row 5 lies outside the table, so no element applies.
			Assert.Null(at(5, 2));
		}

		[Fact]
		public void PaperSizeIsInPixelsAndTurnsForLandscape()
		{
			// Letter paper is 8.5 by 11 inches, which at 96 pixels per inch is 816 by 1056.
			Assert.Equal(new System.Windows.Size(816, 1056), PaperSizeToSizeConverter.GetSize(PaperSize.Letter, Orientation.Portrait));
			// A4 is 210 by 297 millimetres, about 793.7 by 1122.5 pixels at 96 per inch. Landscape
			// swaps the width and height.
			var a4 = PaperSizeToSizeConverter.GetSize(PaperSize.A4, Orientation.Landscape);
			Assert.Equal(1122.5, a4.Width, 1);
			Assert.Equal(793.7, a4.Height, 1);
		}

		[Fact]
		public void PagesOfThePrintAreaFollowOneAnotherEachWithinAPage()
		{
			Worksheet sheet = NewSheet();
			// Tall rows above the print area, and rows in it that were never shown.
			for (int row = 0; row < 10; row++)
				sheet.Rows[row].Height = 300;
			sheet[299, 1].Value = 1d;
			// The print area is set as a defined name covering rows 20 to 299 of columns A and B.
			sheet.Workbook.DefineName("_xlnm .Print_Area", CellsRange.Create(sheet, new RangeAddress(new CellAddress(20, 0), new CellAddress(299, 1))).FullLabel);
			double pageHeight = WorksheetPaginator.GetSize(sheet).Height;
			var pages = WorksheetPaginator.GetPaginator(sheet).GetPages().Select(p => p.RangeAddress).ToList();
			Assert.True(pages.Count > 1);
			Assert.Equal(20, pages[0].TopLeft.Row);
			Assert.Equal(299, pages[pages.Count - 1].BottomRight.Row);
			for (int i = 0; i < pages.Count; i++)
			{
				Assert.Equal(0, pages[i].TopLeft.Column);
				Assert.Equal(1, pages[i].BottomRight.Column);
				// Each page's rows, measured from its top row to the row after its bottom one,
				// must fit in the page height. Each page starts on the row after the previous page
				// ends, so no row is skipped or repeated.
				Assert.True(sheet.Rows.GetOffset(pages[i].BottomRight.Row + 1) - sheet.Rows.GetOffset(pages[i].TopLeft.Row) <= pageHeight);
				if (i > 0)
					Assert.Equal(pages[i - 1].BottomRight.Row + 1, pages[i].TopLeft.Row);
			}

			// The print area of another sheet leaves this one printing its own cells.
			Worksheet other = sheet.Workbook.AddWorksheet();
			other[2, 0].Value = 1d;
			// The other sheet has no print area of its own, so its single page covers its used
			// cells, A1 to A3.
			Assert.Equal(new[] { "A1:A3" }, WorksheetPaginator.GetPaginator(other).GetPages().Select(p => p.RangeAddress.Label).ToArray());

			// A first row taller than the page is a page of its own, with no empty page before it.
			Worksheet tall = NewSheet();
			tall.Rows[0].Height = 2000;
			tall[3, 0].Value = 1d;
			Assert.Equal(new[] { "A1", "A2:A4" }, WorksheetPaginator.GetPaginator(tall).GetPages().Select(p => p.RangeAddress.Label).ToArray());
		}

		[Fact]
		public void PaneWindowFollowsScrollingAndHoldsTheCellsShown()
		{
			Worksheet sheet = NewSheet();
			sheet[0, 0].Value = 1d;
			sheet[5, 0].Value = 2d;
			// Rows and columns are added to the pane by hand. Of the cells in rows 0 to 2 of
			// column A, the window returns only A1, the one holding a value.
			WorksheetPane pane = sheet.ActivePane;
			foreach (var row in Enumerable.Range(0, 3))
				pane.Rows.Add(sheet.Rows[row]);
			pane.Columns.Add(sheet.Columns[0]);
			Assert.Equal(new[] { sheet[0, 0] }, pane.Window.GetCells());

			int changes = 0;
			pane.Window.Changed += (s, e) => changes++;
			pane.Top = 4;
			pane.Rows.Clear();
			foreach (var row in Enumerable.Range(4, 3))
				pane.Rows.Add(sheet.Rows[row]);
			// The scroll, the clear and the three additions must raise Changed at least four
			// times, without the test fixing the exact count.
			Assert.True(changes >= 4);
			Assert.Equal(new[] { sheet[5, 0] }, pane.GetCells());
		}

		[Fact]
		public void FrozenPanesKeepTheirRowsAndColumnsWhileTheOthersScrollTogether()
		{
			Worksheet sheet = NewSheet();
			sheet.ScrollPane.Left = 2;
			// Freezing after scrolling to column 2 keeps that scroll. The frozen block is row 0
			// and the two columns starting at the left column, C and D.
			sheet.FreezePanes(1, 2);
			IWorksheetFragment topLeft = sheet.TopLeftPane;
			Assert.Equal(sheet.Rows[0].ActualHeight, topLeft.DesiredHeight);
			Assert.Equal(sheet.Columns[2].ActualWidth + sheet.Columns[3].ActualWidth, topLeft.DesiredWidth);
			// The bottom-right pane asks for no fixed width.
			Assert.Null(((IWorksheetFragment)sheet.BottomRightPane).DesiredWidth);
			Assert.Equal(2, sheet.BottomLeftPane.Left);

			// Scrolling moves the unfrozen panes together. The bottom-left pane takes the scroll's
			// top and the top-right pane takes its left, while the top-left pane stays at row 0,
			// column 2.
			sheet.ScrollPane.Top = 40;
			sheet.ScrollPane.Left = 10;
			Assert.Equal(40, sheet.BottomLeftPane.Top);
			Assert.Equal(10, sheet.TopRightPane.Left);
			Assert.Equal(0, sheet.TopLeftPane.Top);
			Assert.Equal(2, sheet.TopLeftPane.Left);
		}

		[Fact]
		public void FrozenTopLeftPaneShowsOnlyTheRowsAndColumnsItKeepsWhateverItsSize()
		{
			Worksheet sheet = NewSheet();
			WorksheetPane topLeft = sheet.TopLeftPane;
			// The pane is sized to show far more rows and columns than it will keep, and it is
			// scrolled to column 1 before one row and two columns are frozen.
			topLeft.Width = 1000;
			topLeft.Height = 600;
			topLeft.Left = 1;
			sheet.FreezePanes(1, 2);
			// Only row 0 and columns B and C remain, because the frozen columns start at the
			// pane's left column.
			Assert.Equal(new[] { sheet.Rows[0] }, topLeft.Rows);
			Assert.Equal(new[] { sheet.Columns[1], sheet.Columns[2] }, topLeft.Columns);
		}

		[Fact]
		public void DroppedSelectionMovesItsCellsAndEmptiesThoseLeftBehind()
		{
			Worksheet sheet = NewSheet();
			sheet[1, 1].Value = 1d;
			sheet[2, 1].Value = 2d;
			sheet[2, 2].Value = "x";
			sheet[2, 3].Value = "old";
			// B2:C3 one row down and one column right, onto C3:D4: C3 moves on before B2 comes in.
			GridMouseSelection.MoveCells(Cells(sheet, 1, 1, 2, 2), new CellRelativeAddress(1, 1));
			Assert.Equal(1d, sheet[2, 2].Value);
			Assert.Equal(2d, sheet[3, 2].Value);
			Assert.Equal("x", sheet[3, 3].Value);
			// D3 lies in the target and receives the empty C2, so its old text is gone.
			Assert.Null(sheet[2, 3].Value);
			// B2 and B3 are left behind outside the target and are emptied.
			Assert.Null(sheet[1, 1].Value);
			Assert.Null(sheet[2, 1].Value);
		}
	}
}
