using AlroRia.Spreadsheet;
using Xunit;

namespace AlroRia.Tests
{
	public class EditingTests
	{
		private static Worksheet NewSheet()
		{
			return new SpreadsheetDocument(SpreadsheetContext.Default).Workbook.GetActiveWorksheet();
		}

		[Fact]
		public void InsertedAndDeletedRowsMoveCellsAndTheFormulasFollow()
		{
			Worksheet sheet = NewSheet();
			sheet[0, 0].Value = 5;
			sheet[1, 0].Formula = "=A1*2";
			sheet.InsertRowRange(0, 1);
			Assert.Null(sheet.GetNonVolatileCell(0, 0));
			Assert.Equal(5d, sheet[2, 0].Value);
			Assert.Equal("=A3*2", sheet[3, 0].Formula);
			sheet[2, 0].Value = 6;
			Assert.Equal(12d, sheet[3, 0].Value);
			sheet.DeleteFullRange(new FullRowRange(sheet.Rows[0]));
			Assert.Equal("=A2*2", sheet[2, 0].Formula);
			sheet.DeleteRange(sheet[0, 0].ToRange(), CellMoveOrientationHint.RightToLeft);
			Assert.Equal(6d, sheet[0, 0].Value);
		}

		[Fact]
		public void UndoRestoresScopesAtOnceAndRedoReplaysThem()
		{
			Worksheet sheet = NewSheet();
			Workbook book = sheet.Workbook;
			sheet[0, 0].Value = 1;
			using (book.CreateUndoScope("Two"))
			{
				sheet[0, 0].Value = 2;
				sheet[0, 1].Formula = "=A1+1";
			}
			Assert.Equal(3d, sheet[0, 1].Value);
			book.Undo(null);
			Assert.Equal(1d, sheet[0, 0].Value);
			Assert.Null(sheet[0, 1].Formula);
			Assert.True(book.CanRedo);
			book.Redo(null);
			Assert.Equal(3d, sheet[0, 1].Value);
			book.Undo(null);
			book.Undo(null);
			Assert.Null(sheet[0, 0].Value);
			Assert.False(book.CanUndo);
		}

		[Fact]
		public void FormulaReadingItsOwnCellIsRefused()
		{
			Worksheet sheet = NewSheet();
			sheet[0, 1].Formula = "=A1+1";
			Assert.Throws<CircularReferenceException>(() => sheet[0, 0].Formula = "=SUM(B1:B2)");
			Assert.Null(sheet[0, 0].Formula);
			sheet[0, 0].Formula = "=C1";
		}

		[Fact]
		public void MergeKeepsTheTopLeftValueAndProtectionGatesEditing()
		{
			Worksheet sheet = NewSheet();
			sheet[0, 0].Value = "a";
			sheet[1, 1].Value = "b";
			sheet.Merge(CellsRange.Create(sheet, new RangeAddress(new CellAddress(0, 0), new CellAddress(1, 1))));
			Assert.Equal(2, sheet[0, 0].RowSpan);
			Assert.Null(sheet[1, 1].Value);
			Assert.True(sheet[0, 0].CanBeEdited);
			sheet.EnsureProtection().InsertRows = true;
			Assert.False(sheet.IsProtected(p => p.InsertRows));
			Assert.True(sheet.IsProtected(p => p.DeleteRows));
			Assert.False(sheet[0, 0].CanBeEdited);
		}
	}
}
