/*
 * Tests the worksheet's cut and paste, formatting, clearing and sorting the way the grid commands
 * drive them, along with the undo steps these leave. A cut is a Paste with the cut flag onto the
 * projected target selection. The cells move, and formulas, defined names and other sheets'
 * references into the cut cells move with them; a range reaching outside the cut stays put.
 * Formatting or clearing a range, and refitting rows after a format, must each undo in one step.
 * Sorting must place a number before a date and keep equal rows in their order.
 */
using System;
using System.Linq;
using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.UI;
using Xunit;
using static AlroRia.Tests.Sheets;

namespace AlroRia.Tests
{
	public class CutFormatAndSortTests
	{
		/// <summary>
		/// A1 holds 1, A2 holds 2 and A3 doubles A1, so a move of A1 shows up in A3's formula.
		/// </summary>
		private static void FillA1ToA3(Worksheet sheet)
		{
			sheet[0, 0].Value = 1;
			sheet[1, 0].Value = 2;
			sheet[2, 0].Formula = "=A1*2";
		}

		/// <summary>
		/// As GridClipboard pastes a cut: the projected target selected, then the cut range pasted
		/// on it with the cut flag.
		/// </summary>
		private static void PasteCut(Worksheet sheet, string cut, string target, bool transpose = false)
		{
			sheet.Selection = sheet.GetRange(target);
			// The last PasteInfo argument is the cut flag; with true, the cells move rather than
			// copy.
			sheet.Paste(sheet.GetRange(cut), new PasteInfo(RangeFunctions.ApplyValueAndFormulaAndStyleRecord, transpose, true));
		}

		[Fact]
		public void CutCellsMoveWithTheReferencesToThemInOneUndoStep()
		{
			Worksheet sheet = NewSheet();
			FillA1ToA3(sheet);
			sheet[0, 4].Formula = "=A1+100";
			sheet.Workbook.DefineName("Second", sheet.Name + "!$A$2");
			sheet[0, 5].Formula = "=Second*10";
			Worksheet other = sheet.Workbook.AddWorksheet();
			// Mixes a locked single reference, a range lying wholly inside the cut cells, and a
			// range reaching A4, outside them.
			other[0, 0].Formula = "=" + sheet.Name + "!$A$2+SUM(" + sheet.Name + "!A1:A3)+" + sheet.Name + "!A1:A4";
			PasteCut(sheet, "A1:A3", "C1:C3");
			// C3 holds 2 because its formula now reads C1, which holds the moved 1.
			Assert.Equal(new object[] { 1d, 2d, 2d }, new[] { sheet[0, 2].Value, sheet[1, 2].Value, sheet[2, 2].Value });
			Assert.Equal("=C1*2", sheet[2, 2].Formula);
			Assert.Equal("=C1+100", sheet[0, 4].Formula);
			Assert.Equal(101d, sheet[0, 4].Value);
			// Locks stay; a range reaching outside the cut cells stays where it was.
			Assert.Equal("=" + sheet.Name + "!$C$2+SUM(" + sheet.Name + "!C1:C3)+" + sheet.Name + "!A1:A4", other[0, 0].Formula);
			// The name Second now points to C2, so Second*10 still gives 20.
			Assert.Equal(20d, sheet[0, 5].Value);
			Assert.Empty(sheet.GetRange("A1:A3").GetNonEmptyCells());
			// One Undo brings back the whole cut: cells, formulas, the name and the other sheet's
			// references.
			sheet.Workbook.Undo(null);
			Assert.Equal("=A1*2", sheet[2, 0].Formula);
			Assert.Equal(2d, sheet[2, 0].Value);
			Assert.Equal("=A1+100", sheet[0, 4].Formula);
			Assert.Equal(101d, sheet[0, 4].Value);
			Assert.Equal(20d, sheet[0, 5].Value);
			Assert.Null(sheet[0, 2].Value);
			sheet.Workbook.Redo(null);
			Assert.Equal("=C1+100", sheet[0, 4].Formula);
			Assert.Equal(20d, sheet[0, 5].Value);
			sheet.Workbook.Undo(null);

			// Cut to another sheet, a moved formula reads the cells it read, or where they went.
			sheet[6, 1].Value = 10;
			sheet[2, 0].Formula = "=A1*2+B7";
			other.Selection = other.GetRange("C1:C3");
			other.Paste(sheet.GetRange("A1:A3"), new PasteInfo(RangeFunctions.ApplyValueAndFormulaAndStyleRecord, false, true));
			Assert.Equal("=C1*2+" + sheet.Name + "!B7", other[2, 2].Formula);
			// C1 on the other sheet holds the moved 1 and B7 holds 10, so 1*2+10 gives 12.
			Assert.Equal(12d, other[2, 2].Value);
			Assert.Equal("=" + other.Name + "!C1+100", sheet[0, 4].Formula);
			sheet.Workbook.Undo(null);

			// Formats alone leave the references where they were.
			sheet.Selection = sheet.GetRange("C1:C3");
			// With ApplyFormats the cut flag moves no references, so E1 still reads A1.
			sheet.Paste(sheet.GetRange("A1:A3"), new PasteInfo(RangeFunctions.ApplyFormats, false, true));
			Assert.Equal("=A1+100", sheet[0, 4].Formula);

			sheet = NewSheet();
			FillA1ToA3(sheet);
			// The target overlaps the source by two cells: A1 ends up empty and the formula moved
			// to A4 reads A2.
			PasteCut(sheet, "A1:A3", "A2:A4");
			Assert.Equal(new object[] { null, 1d, 2d, 2d }, new[] { sheet[0, 0].Value, sheet[1, 0].Value, sheet[2, 0].Value, sheet[3, 0].Value });
			Assert.Equal("=A2*2", sheet[3, 0].Formula);
		}

		[Fact]
		public void WholeColumnsRowsAndTransposedCutsTakeTheReferencesToThemAlong()
		{
			Worksheet sheet = NewSheet();
			FillA1ToA3(sheet);
			// E1 reads A1 and all of column A, the name Whole covers column A, and G5 sums row 1.
			sheet[0, 4].Formula = "=A1+SUM(A:A)";
			sheet.Workbook.DefineName("Whole", sheet.Name + "!$A:$A");
			sheet[1, 4].Formula = "=SUM(Whole)";
			sheet[4, 6].Formula = "=SUM(1:1)";
			PasteCut(sheet, "A:A", "C:C");
			Assert.Equal("=C1+SUM(C:C)", sheet[0, 4].Formula);
			// Column C now holds 1, 2 and 2, so C1+SUM(C:C) gives 1+5=6; Whole followed the
			// column, so SUM(Whole) gives 5.
			Assert.Equal(6d, sheet[0, 4].Value);
			Assert.Equal(5d, sheet[1, 4].Value);
			// Whole rows follow a cut of whole rows only.
			Assert.Equal("=SUM(1:1)", sheet[4, 6].Formula);
			sheet.Workbook.Undo(null);
			// Cutting row 1 to row 4 moves E1's formula to E4 and turns SUM(1:1) into SUM(4:4); A1
			// becomes A4 while the whole column A stays.
			PasteCut(sheet, "1:1", "4:4");
			Assert.Equal("=SUM(4:4)", sheet[4, 6].Formula);
			Assert.Equal("=A4+SUM(A:A)", sheet[3, 4].Formula);

			// Transposed, the cells keep their references in their new places.
			sheet = NewSheet();
			sheet[0, 6].Value = 1;
			sheet[1, 6].Value = 2;
			sheet[2, 6].Formula = "=G1*2";
			sheet[0, 10].Formula = "=G1+10";
			// With the transpose flag, the column G1:G3 lands as the row H5:J5, and G3's formula,
			// which read G1, now reads H5.
			PasteCut(sheet, "G1:G3", "H5:J5", true);
			Assert.Equal(new object[] { 1d, 2d, 2d }, new[] { sheet[4, 7].Value, sheet[4, 8].Value, sheet[4, 9].Value });
			Assert.Equal("=H5*2", sheet[4, 9].Formula);
			// K1 followed G1 to H5, so it gives 1+10=11.
			Assert.Equal(11d, sheet[0, 10].Value);
			sheet.Workbook.Undo(null);
			Assert.Equal("=G1+10", sheet[0, 10].Formula);
			Assert.Equal(2d, sheet[2, 6].Value);
			Assert.Null(sheet[4, 9].Value);
		}

		[Fact]
		public void OneUndoAfterFormattingOrClearingARangeUndoesAllItsCells()
		{
			Worksheet sheet = NewSheet();
			sheet.GetRange("T1:T3").IncreaseIndentation();
			// Column T has index 19; IncreaseIndentation raises each cell's indent from 0 to 1.
			Assert.Equal(1, sheet[2, 19].Indentation);
			sheet.Workbook.Undo(null);
			for (int i = 0; i < 3; i++)
				Assert.Equal(0, sheet[i, 19].Indentation);

			sheet.GetRange("T1:T3").SetBorder(new Border { Style = BorderStyle.Thin }, BorderType.Left);
			sheet.Workbook.Undo(null);
			Assert.Null(sheet[0, 19].Borders);

			FillA1ToA3(sheet);
			sheet.GetRange("A1:A3").ClearValues();
			sheet.Workbook.Undo(null);
			Assert.Equal(1d, sheet[0, 0].Value);
		}

		[Fact]
		public void WrapTextAndFormattingWholeRowsAreOneUndoStep()
		{
			Worksheet sheet = NewSheet();
			// As Wrap Text does: the cells' format changed (here an indent), then the rows of no
			// set height fitted again.
			Range range = sheet.GetRange("A1:A3");
			range.IncreaseIndentation();
			// Only rows with no set height are refitted; the indent and the fits undo together,
			// which is why the undo stack ends up empty.
			foreach (Row row in range.GetRows().Where(r => !r.CustomHeight))
				row.AutoFit();
			sheet.Workbook.Undo(null);
			Assert.Equal(0, sheet[2, 0].Indentation);
			Assert.Empty(sheet.Workbook.UndoManager.UndoStack);

			// Indenting a whole row sets the row's formatting record; after Undo the record is
			// null again.
			sheet.GetRange("2:2").IncreaseIndentation();
			Assert.Equal(1, sheet.Rows[1].FormattingRecord.Indentation);
			sheet.Workbook.Undo(null);
			Assert.Null(sheet.Rows[1].FormattingRecord);
		}

		[Fact]
		public void SortingOrdersDatesBySerialAndKeepsTheOrderOfEqualRows()
		{
			Worksheet sheet = NewSheet();
			sheet[0, 13].Value = DateTime.Today;
			sheet[1, 13].Value = 5;
			// As the Sort A to Z command sorts the selection by its first column.
			Comparison<PartialRowOrColumnRange> byFirstColumn = (r1, r2) => CellComparator.CompareCellsUp(r1.Cells[0], r2.Cells[0]);
			sheet.GetRange("N1:N2").Sort(byFirstColumn, RowOrColumn.Row);
			// Today's date compares by its serial number, which is above 5, so the 5 comes first.
			Assert.Equal(5d, sheet[0, 13].Value);
			Assert.Equal(DateTime.Today, sheet[1, 13].Value);

			for (int i = 0; i < 20; i++)
			{
				sheet[i, 0].Value = 1;
				sheet[i, 1].Value = i;
			}
			// All twenty rows share key 1, so a stable sort leaves column B at 0 through 19.
			sheet.GetRange("A1:B20").Sort(byFirstColumn, RowOrColumn.Row);
			Assert.Equal(Enumerable.Range(0, 20).Select(i => (object)(double)i), Enumerable.Range(0, 20).Select(i => sheet[i, 1].Value));
		}
	}
}
