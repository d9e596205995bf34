/*
 * Tests editing operations and how references, formulas and ranged objects follow them. The
 * operations are inserting and deleting rows, columns and cells, undo scopes, circular formulas,
 * merges, protection, sorting, pasting and filling. Most tests make an edit and check the moved
 * addresses and values. They then undo and redo through the workbook to confirm that each step is
 * restored as a whole. Defined names, merges, conditional formats, validations, the auto filter
 * and tables are checked to grow, shrink and move with rows and columns.
 */
using System.Linq;
using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.UI;
using AlroRia.Spreadsheet.UI.Internals;
using Xunit;
using static AlroRia.Tests.Sheets;

namespace AlroRia.Tests
{
	public class EditingTests
	{
		[Fact]
		public void InsertedAndDeletedRowsMoveCellsAndTheFormulasFollow()
		{
			Worksheet sheet = NewSheet();
			sheet[0, 0].Value = 5;
			sheet[1, 0].Formula = "=A1*2";
			// The arguments are the first and last row inserted, both included; two rows go in, so
			// A1 moves to A3 and A2's formula moves to A4, now reading A3.
			sheet.InsertRowRange(0, 1);
			Assert.Null(sheet.GetNonVolatileCell(0, 0));
			Assert.Equal(5d, sheet[2, 0].Value);
			Assert.Equal("=A3*2", sheet[3, 0].Formula);
			sheet[2, 0].Value = 6;
			// A4 reads A3, so setting A3 to 6 gives 12.
			Assert.Equal(12d, sheet[3, 0].Value);
			// Deleting the first row moves the formula up to A3 and its reference to A2.
			sheet.DeleteFullRange(new FullRowRange(sheet.Rows[0]));
			Assert.Equal("=A2*2", sheet[2, 0].Formula);
			// Deleting the cell A1 brings the 6 that was in A2 into A1.
			sheet.DeleteRange(sheet[0, 0].ToRange(), CellMoveOrientationHint.RightToLeft);
			Assert.Equal(6d, sheet[0, 0].Value);
		}

		[Fact]
		public void UndoRestoresScopesAtOnceAndRedoReplaysThem()
		{
			Worksheet sheet = NewSheet();
			Workbook book = sheet.Workbook;
			sheet[0, 0].Value = 1;
			// Both edits inside the scope form one undo step: the first Undo returns A1 to 1 and
			// clears B1, and a second Undo reverses the first setting of A1.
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
			// B1 reads A1, so a sum over B1:B2 in A1 would read A1 itself; it is refused and A1
			// keeps no formula.
			Assert.Throws<CircularReferenceException>(() => sheet[0, 0].Formula = "=SUM(B1:B2)");
			Assert.Null(sheet[0, 0].Formula);
			// A formula that reads a cell outside the circle is accepted.
			sheet[0, 0].Formula = "=C1";
		}

		[Fact]
		public void MergeKeepsTheTopLeftValueAndProtectionGatesEditing()
		{
			Worksheet sheet = NewSheet();
			sheet[0, 0].Value = "a";
			sheet[1, 1].Value = "b";
			// The merge spans two rows and two columns; B2's value is cleared and only A1's "a"
			// stays.
			sheet.Merge(CellsRange.Create(sheet, new RangeAddress(new CellAddress(0, 0), new CellAddress(1, 1))));
			Assert.Equal(2, sheet[0, 0].RowSpan);
			Assert.Null(sheet[1, 1].Value);
			Assert.True(sheet[0, 0].CanBeEdited);
			// EnsureProtection protects the sheet; setting InsertRows allows inserting rows, while
			// DeleteRows stays protected and A1 can no longer be edited.
			sheet.EnsureProtection().InsertRows = true;
			Assert.False(sheet.IsProtected(p => p.InsertRows));
			Assert.True(sheet.IsProtected(p => p.DeleteRows));
			Assert.False(sheet[0, 0].CanBeEdited);
		}

		[Fact]
		public void DeletedRowsAndColumnsAreRecomputedAndReferencesToThemBecomeRefErrors()
		{
			Worksheet sheet = NewSheet();
			for (int i = 0; i < 5; i++)
				sheet[i, 0].Value = i + 1;
			sheet[5, 0].Value = 100;
			sheet[0, 1].Formula = "=SUM(A1:A6)";
			sheet[0, 2].Value = 4;
			sheet[0, 4].Formula = "=C1*3";
			// 1+2+3+4+5+100 gives 115; deleting row 6 drops the 100 to give 15, and deleting row 2
			// then drops the 2 to give 13.
			Assert.Equal(115d, sheet[0, 1].Value);
			sheet.DeleteFullRange(new FullRowRange(sheet.Rows[5]));
			Assert.Equal("=SUM(A1:A5)", sheet[0, 1].Formula);
			Assert.Equal(15d, sheet[0, 1].Value);
			sheet.DeleteFullRange(new FullRowRange(sheet.Rows[1]));
			Assert.Equal("=SUM(A1:A4)", sheet[0, 1].Formula);
			Assert.Equal(13d, sheet[0, 1].Value);
			// Deleting column C shifts E1 to D1, and its reference to the removed C1 becomes
			// #REF!, which evaluates to a reference error.
			sheet.DeleteFullRange(new FullColumnRange(sheet.Columns[2]));
			Assert.Equal("=#REF!*3", sheet[0, 3].Formula);
			Assert.Equal(Errors.RefError, sheet[0, 3].Value);
		}

		[Fact]
		public void InsertedAndDeletedRowsAreUndoneAsEditsAndTablesFollowTheirRows()
		{
			Worksheet sheet = NewSheet();
			Workbook book = sheet.Workbook;
			sheet[0, 0].Value = "h";
			sheet[1, 0].Value = 1;
			sheet[2, 0].Value = 2;
			sheet[0, 3].Formula = "=SUM(A2:A3)";
			Table table = sheet.AddTable(sheet.GetRange("A1:B3"), null, "T", null);
			// Inserting row index 0 moves the whole table down; inserting at row index 3 lands
			// inside the table, so it grows.
			sheet.InsertRowRange(0, 0);
			Assert.Equal("A2:B4", table.Range.Label);
			sheet.InsertRowRange(3, 3);
			Assert.Equal("A2:B5", table.Range.Label);
			// Row index 4 is the table's last row, holding 2, so deleting it shrinks the table
			// back.
			sheet.DeleteFullRange(new FullRowRange(sheet.Rows[4]));
			Assert.Equal("A2:B4", table.Range.Label);

			// Undo restores the deleted row; D1's formula, now in D2, reads A3:A5, and 1 plus 2
			// gives 3.
			book.Undo(null);
			Assert.Equal(2d, sheet[4, 0].Value);
			Assert.Equal("=SUM(A3:A5)", sheet[1, 3].Formula);
			Assert.Equal(3d, sheet[1, 3].Value);
			Assert.Equal("A2:B5", table.Range.Label);
			book.Redo(null);
			Assert.Null(sheet.GetNonVolatileCell(4, 0));
			Assert.Equal("A2:B4", table.Range.Label);
			// After the Redo, three Undos reverse the delete and both inserts, returning the table
			// and formula to where they started; one more Undo takes back setting D1's formula.
			book.Undo(null);
			book.Undo(null);
			book.Undo(null);
			Assert.Equal("A1:B3", table.Range.Label);
			Assert.Equal(2d, sheet[2, 0].Value);
			Assert.Equal("=SUM(A2:A3)", sheet[0, 3].Formula);
			book.Undo(null);
			Assert.Null(sheet[0, 3].Formula);
		}

		[Fact]
		public void SortMovesRelativeReferencesWithTheirRows()
		{
			Worksheet sheet = NewSheet();
			double[] keys = { 2, 3, 1 };
			for (int i = 0; i < 3; i++)
			{
				sheet[i, 1].Value = keys[i];
				sheet[i, 0].Formula = "=B" + (i + 1) + "*10";
			}
			// Rows are sorted by the key in column B; each formula in A reads B of its own row, so
			// after sorting it still gives its own key times 10, now in order.
			sheet.GetRange("A1:B3").Sort((r1, r2) => CellComparator.CompareCellsUp(r1.Cells[1], r2.Cells[1]), RowOrColumn.Row);
			for (int i = 0; i < 3; i++)
			{
				Assert.Equal("=B" + (i + 1) + "*10", sheet[i, 0].Formula);
				Assert.Equal((i + 1) * 10d, sheet[i, 0].Value);
			}
		}

		[Fact]
		public void SortingErrorsComparesThemWithEachOther()
		{
			Worksheet sheet = NewSheet();
			object[] keys = { Errors.DivError, 1d, Errors.NaError };
			for (int i = 0; i < 3; i++)
				sheet[i, 0].Value = keys[i];
			// Errors are compared with each other rather than refused, so 1 sorts first and an
			// error ends up last.
			sheet.GetRange("A1:A3").Sort((r1, r2) => CellComparator.CompareCellsUp(r1.Cells[0], r2.Cells[0]), RowOrColumn.Row);
			Assert.Equal(1d, sheet[0, 0].Value);
			Assert.IsType<Error>(sheet[2, 0].Value);
		}

		[Fact]
		public void PastedAndFilledFormulasMoveTheirRelativeReferences()
		{
			Worksheet sheet = NewSheet();
			sheet[0, 0].Value = 3;
			sheet[1, 0].Value = 4;
			sheet[0, 1].Formula = "=A1*2+$A$1";
			// As GridClipboard pastes: the target selected, then the copied range pasted on it.
			sheet.Selection = sheet.GetRange("B2:C2");
			// Pasting B1 onto B2:C2 shifts A1 by one row plus one column per target cell, while
			// $A$1 stays fixed; B2 gives 4*2+3=11.
			sheet.Paste(sheet.GetRange("B1"), new PasteInfo(RangeFunctions.ApplyAll, false, false));
			Assert.Equal("=A2*2+$A$1", sheet[1, 1].Formula);
			Assert.Equal(11d, sheet[1, 1].Value);
			Assert.Equal("=B2*2+$A$1", sheet[1, 2].Formula);
			// As AutoFill (fill handle, Fill Down) copies a cell of the source line.
			RangeFunctions.ApplyAll.Apply(sheet[0, 1], sheet[2, 1]);
			Assert.Equal("=A3*2+$A$1", sheet[2, 1].Formula);
			// A reference moved off the sheet reads #REF!.
			RangeFunctions.ApplyAll.Apply(sheet[1, 1], sheet[2, 0]);
			Assert.Equal("=#REF!*2+$A$1", sheet[2, 0].Formula);
		}

		[Fact]
		public void NamesMergesFormatsValidationsAndTheFilterMoveWithInsertedAndDeletedRowsAndColumns()
		{
			Worksheet sheet = NewSheet();
			Workbook book = sheet.Workbook;
			sheet[4, 9].Value = 7;
			DefinedName rate = book.DefineName("Rate", "Sheet1!$J$5");
			sheet[0, 0].Formula = "=Rate*2";
			sheet.Merge(sheet.GetRange("C2:D3"));
			sheet.ApplyFormattingRule(new CellIsFormattingRule(), sheet.GetRange("E2:E4"));
			sheet.DataValidations.Add(new DataValidation { Range = sheet.GetRange("F3:F5") });
			sheet.AutoFilter = new AutoFilter(sheet.GetRange("G2:H4"));

			// One row goes in at row 3. J5 becomes J6, the merge C2:D3 grows to three rows, E2:E4
			// and G2:H4 grow, and F3:F5 moves down to F4:F6.
			sheet.InsertRowRange(2, 2);
			Assert.Equal("$J$6", rate.Formula);
			Assert.Equal(3, sheet[1, 2].RowSpan);
			Assert.Equal("E2:E5", sheet.ConditionalFormatting[0].Range.Label);
			Assert.Equal("F4:F6", sheet.DataValidations[0].Range.Label);
			Assert.Equal("G2:H5", sheet.AutoFilter.Range.Label);

			// Deleting row 2 shrinks or moves each of them back.
			sheet.DeleteFullRange(new FullRowRange(sheet.Rows[1]));
			Assert.Equal(2, sheet[1, 2].RowSpan);
			Assert.Equal("E2:E4", sheet.ConditionalFormatting[0].Range.Label);
			Assert.Equal("F3:F5", sheet.DataValidations[0].Range.Label);
			Assert.Equal("G2:H4", sheet.AutoFilter.Range.Label);
			// Deleting column G removes the first filter column; the one that remains, formerly H,
			// now has index 6.
			sheet.DeleteFullRange(new FullColumnRange(sheet.Columns[6]));
			Assert.Equal("G2:G4", sheet.AutoFilter.Range.Label);
			Assert.Equal(6, sheet.AutoFilter.Columns.Single().Column.Index);

			// The name's cell is now J5 minus one column, I5, in row index 4; deleting that row
			// turns the name into #REF!, and A1 becomes a reference error.
			sheet.DeleteFullRange(new FullRowRange(sheet.Rows[4]));
			Assert.Equal("#REF!", rate.Formula);
			Assert.Equal(Errors.RefError, sheet[0, 0].Value);
			// Undo brings I5 back, so Rate*2 gives 7*2=14; the next Undos restore column G with
			// its filter column, then row 2.
			book.Undo(null);
			Assert.Equal("$I$5", rate.Formula);
			Assert.Equal(14d, sheet[0, 0].Value);
			book.Undo(null);
			Assert.Equal(2, sheet.AutoFilter.Columns.Count);
			book.Undo(null);
			Assert.Equal("G2:H5", sheet.AutoFilter.Range.Label);
			Assert.Equal(3, sheet[1, 2].RowSpan);
			Assert.Equal("E2:E5", sheet.ConditionalFormatting[0].Range.Label);
		}

		[Fact]
		public void ACommentOnAnEmptyCellIsAmongTheSelectedCellsButNotAmongTheValues()
		{
			Worksheet sheet = NewSheet();
			sheet[0, 0].Value = "h";
			sheet[1, 0].Value = 2;
			sheet[2, 0].Comment = new Comment();
			// As the comment commands walk the selection.
			sheet.Selection = sheet.GetRange("A1:A3");
			// A3 holds only a comment yet counts among the selection's non-empty cells.
			Assert.Equal(new[] { sheet[0, 0], sheet[1, 0], sheet[2, 0] }, sheet.Selection.GetNonEmptyCells());
			// The filter's drop-down lists the values only.
			sheet.AutoFilter = new AutoFilter(sheet.Selection);
			// The drop-down lists only "2": A1's "h" is not among the values, and the comment-only
			// A3 adds nothing.
			Assert.Equal(new[] { "2" }, new FilterColumnViewModel(sheet.AutoFilter.Columns[0]).Values);
		}

		[Fact]
		public void UndoingAMergeUnmergesAndBringsBackTheClearedCells()
		{
			Worksheet sheet = NewSheet();
			Workbook book = sheet.Workbook;
			sheet[0, 0].Value = "a";
			sheet[0, 1].Value = "b";
			sheet[1, 1].Value = "c";
			// Merging clears B1 and B2; Undo unmerges and brings their values back, and Redo
			// merges and clears them again.
			sheet.Merge(sheet.GetRange("A1:B2"));
			book.Undo(null);
			Assert.False(sheet[0, 0].HasSpan);
			Assert.Equal("b", sheet[0, 1].Value);
			Assert.Equal("c", sheet[1, 1].Value);
			book.Redo(null);
			Assert.Equal(2, sheet[0, 0].ColumnSpan);
			Assert.Null(sheet[1, 1].Value);
		}

		[Fact]
		public void DroppingTheFormulaKeepsTheValue()
		{
			Worksheet sheet = NewSheet();
			Cell cell = sheet[0, 0];
			cell.Value = 5;
			// As the in-cell editor recovers from a refused circular formula.
			object oldValue = cell.Value;
			string oldFormula = cell.Formula;
			Assert.Throws<CircularReferenceException>(() => cell.Formula = "=A1+1");
			cell.Value = oldValue;
			cell.Formula = oldFormula;
			Assert.Equal(5d, cell.Value);
			sheet[0, 1].Formula = "=2*3";
			// Setting the formula to null drops it but keeps its last computed value, 6.
			sheet[0, 1].Formula = null;
			Assert.Null(sheet[0, 1].Formula);
			Assert.Equal(6d, sheet[0, 1].Value);
		}
	}
}
