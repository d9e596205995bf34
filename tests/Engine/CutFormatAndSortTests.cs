using System;
using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.UI;
using Xunit;
using static AlroRia.Tests.Sheets;

namespace AlroRia.Tests
{
	public class CutFormatAndSortTests
	{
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
		private static void PasteCut(Worksheet sheet, string target)
		{
			sheet.Selection = sheet.GetRange(target);
			sheet.Paste(sheet.GetRange("A1:A3"), new PasteInfo(RangeFunctions.ApplyValueAndFormulaAndStyleRecord, false, true));
		}

		[Fact]
		public void CutCellsStandInTheTargetAndLeaveTheSourceEmptyInOneUndoStep()
		{
			Worksheet sheet = NewSheet();
			FillA1ToA3(sheet);
			PasteCut(sheet, "C1:C3");
			Assert.Equal(new object[] { 1d, 2d }, new[] { sheet[0, 2].Value, sheet[1, 2].Value });
			Assert.Equal("=A1*2", sheet[2, 2].Formula);
			Assert.Empty(sheet.GetRange("A1:A3").GetNonEmptyCells());
			sheet.Workbook.Undo(null);
			Assert.Equal("=A1*2", sheet[2, 0].Formula);
			Assert.Equal(2d, sheet[2, 0].Value);
			Assert.Null(sheet[0, 2].Value);

			sheet = NewSheet();
			FillA1ToA3(sheet);
			PasteCut(sheet, "A2:A4");
			Assert.Equal(new object[] { null, 1d, 2d }, new[] { sheet[0, 0].Value, sheet[1, 0].Value, sheet[2, 0].Value });
			Assert.Equal("=A1*2", sheet[3, 0].Formula);
		}

		[Fact]
		public void OneUndoAfterFormattingOrClearingARangeUndoesAllItsCells()
		{
			Worksheet sheet = NewSheet();
			sheet.GetRange("T1:T3").IncreaseIndentation();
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
		public void SortingADateAndANumberOrdersThemBySerial()
		{
			Worksheet sheet = NewSheet();
			sheet[0, 13].Value = DateTime.Today;
			sheet[1, 13].Value = 5;
			// As the Sort A to Z command sorts the selection by its first column.
			sheet.GetRange("N1:N2").Sort((r1, r2) => CellComparator.CompareCellsUp(r1.Cells[0], r2.Cells[0]), RowOrColumn.Row);
			Assert.Equal(5d, sheet[0, 13].Value);
			Assert.Equal(DateTime.Today, sheet[1, 13].Value);
		}
	}
}
