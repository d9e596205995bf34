/*
 * Exercises EditedCell, the model of a cell being typed into, together with its Formula. The tests
 * cover how the text is split into references and how clicking or dragging on cells rewrites the
 * reference at the caret. They also cover entry and edit modes, suggestions, syntax errors,
 * commits, and how SimpleTextParser splits pasted text. Each test takes the Formula once and keeps
 * checking that same instance while Text is reassigned. Before each click, updateHotReference is
 * given the caret position, and AcceptsPoint then tells whether a reference may be put there.
 */
using System.Collections.Generic;
using System.Linq;
using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.UI;
using AlroRia.Spreadsheet.UI.Internals;
using Xunit;
using static AlroRia.Tests.Sheets;

namespace AlroRia.Tests
{
	public class EditedCellTests
	{
		[Fact]
		public void FormulaTextIsCutIntoTokensWithItsReferences()
		{
			Worksheet sheet = NewSheet();
			Worksheet other = sheet.Workbook.AddWorksheet();
			other.Name = "Data";
			// Data!E5 resolves to the added sheet. Nope!A1 names no sheet in the workbook and does
			// not appear among the references.
			var edited = new EditedCell(null, sheet[0, 0], "=B2+ SUM(C3:D4, Data!E5)+F:F+Nope!A1");
			Formula formula = edited.Formula;
			Assert.Equal(edited.Text, formula.Text);
			Assert.Equal(new[] { "B2", "C3:D4", "Data!E5", "F:F" }, formula.References.Select(r => r.Text).ToArray());
			Assert.Same(other, formula.References[2].Worksheet);
			Assert.True(formula.References[3].IsFullColumn);

			// Text that is not a formula, or does not tokenize, has no references.
			edited.Text = "B2 and C3";
			Assert.Empty(formula.References);
			edited.Text = "=\"open";
			Assert.Empty(formula.References);
			Assert.Equal("=\"open", formula.Text);
			// A null text is stored as an empty string.
			edited.Text = null;
			Assert.Equal("", edited.Text);
		}

		[Fact]
		public void ClickingCellsPutsReferencesAtTheCaretAndDraggingExtendsThem()
		{
			Worksheet sheet = NewSheet();
			var edited = new EditedCell(null, sheet[0, 0], "=SUM(");
			var changes = new List<string>();
			edited.PropertyChanged += (s, e) => changes.Add(e.PropertyName);
			Formula formula = edited.Formula;

			// Caret 5 is the end of =SUM(, just after the open parenthesis where an argument may
			// start. The cell accepts a pointed reference there, but none is active yet.
			formula.updateHotReference(5, 5);
			Assert.Null(formula.ActiveReference);
			Assert.True(edited.AcceptsPoint);
			formula.ActivateCellReference(sheet[2, 1]);
			Assert.Equal("=SUM(B3", edited.Text);
			Assert.Contains("Formula.Text", changes);
			Assert.Same(formula.References[0], formula.ActiveReference);

			// A second click replaces the active reference; another sheet is named, quoted if needed.
			Worksheet other = sheet.Workbook.AddWorksheet();
			other.Name = "My sheet";
			formula.ActivateCellReference(other[0, 2]);
			Assert.Equal("=SUM('My sheet'!C1", edited.Text);
			formula.ActivateCellReference(sheet[2, 1]);
			// Dragging the bottom-right handle from the anchor B3 to row 4, column 2 turns the
			// active reference into B3:C5 in place, without adding a second reference.
			formula.ActiveReference.Extend(new CellAddress(4, 2), ResizerType.BottomRight);
			Assert.Equal("=SUM(B3:C5", edited.Text);
			Assert.Same(formula.References[0], formula.ActiveReference);

			// Dragging back onto the anchor gives the single cell again.
			formula.ActiveReference.Extend(new CellAddress(2, 1), ResizerType.BottomRight);
			Assert.Equal("=SUM(B3", edited.Text);

			edited.Text = "=SUM(B3)";
			// Caret 8 is after the closing parenthesis of =SUM(B3), where no reference can go.
			formula.updateHotReference(8, 8);
			Assert.Null(formula.ActiveReference);
			Assert.False(edited.AcceptsPoint);
			edited.Text = "=SUM(B3, ";
			// =SUM(B3, has 9 characters, so caret 9 sits after the comma and space, where a new
			// argument may start.
			formula.updateHotReference(9, 9);
			Assert.True(edited.AcceptsPoint);
			formula.ActivateColumnReference(sheet.Columns[3]);
			Assert.Equal("=SUM(B3, D:D", edited.Text);
			Assert.True(formula.ActiveReference.IsFullColumn);

			// The text rebuilt keeps the locks typed in a reference to another sheet.
			edited.Text = "='My sheet'!$A$1+";
			// Caret 17 is the end of the text, just after the plus sign.
			formula.updateHotReference(17, 17);
			formula.ActivateCellReference(other[2, 1]);
			Assert.Equal("='My sheet'!$A$1+'My sheet'!B3", edited.Text);

			edited.Text = "abc";
			Assert.False(edited.AcceptsPoint);
		}

		[Fact]
		public void ErrorsModesSuggestionsAndCommit()
		{
			Worksheet sheet = NewSheet();
			sheet[0, 0].Value = "Apple";
			var edited = new EditedCell(null, sheet[1, 0], "ap");
			// Typing starts in Enter mode. The prefix ap matches the Apple already in A1, so the
			// rest of that word is offered as the suggestion.
			Assert.Equal(EditionMode.Enter, edited.Mode);
			Assert.Equal("ple", edited.SuggestionRemainingText);
			edited.RefusesSuggestions = true;
			Assert.Null(edited.SuggestionRemainingText);
			edited.Text = "app";
			Assert.Equal("le", edited.SuggestionRemainingText);
			edited.ToggleEditionMode();
			Assert.Equal(EditionMode.Edit, edited.Mode);
			// Edit mode, reached by the toggle, offers no suggestions. The second toggle returns
			// to Enter mode before the commit.
			Assert.Null(edited.SuggestionRemainingText);
			edited.ToggleEditionMode();

			// Committing the typed app stores apple, meaning the suggested remainder is appended
			// to the text as typed.
			edited.Commit(edited.Text);
			Assert.Equal("apple", sheet[1, 0].Value);

			Assert.False(edited.HasError);
			edited.Text = "=SUM(1,";
			// An unclosed argument list marks the text as an error until it is completed.
			Assert.True(edited.HasError);
			edited.Text = "=SUM(1,2)";
			Assert.False(edited.HasError);
			// Cancel leaves the committed value untouched. Formula commits the text as a formula,
			// which is then evaluated.
			EditedCellResources.StopEditing(CommitType.Cancel, edited);
			Assert.Equal("apple", sheet[1, 0].Value);
			EditedCellResources.StopEditing(CommitType.Formula, edited);
			Assert.Equal("=SUM(1,2)", sheet[1, 0].Formula);
			Assert.Equal(3d, sheet[1, 0].Value);
		}

		[Fact]
		public void PastedTextIsReadAsTabSeparatedRows()
		{
			// Rows end at a CRLF or a lone LF, and two tabs in a row give an empty field between
			// them.
			var rows = SimpleTextParser.Parse("a\tb\r\nc\nd\t\te").Select(r => r.ToArray()).ToArray();
			Assert.Equal(3, rows.Length);
			Assert.Equal(new[] { "a", "b" }, rows[0]);
			Assert.Equal(new[] { "c" }, rows[1]);
			Assert.Equal(new[] { "d", "", "e" }, rows[2]);
		}
	}
}
