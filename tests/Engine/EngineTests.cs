/*
 * Tests the calculation engine through worksheets. It covers formulas computed across sheets, and
 * dependents that update on their own or, in manual mode, only on Calculate. It also covers parse
 * errors that leave the cell unchanged, AutoSum, defined names, and hidden columns and sheets.
 * Numbers set as integers read back as doubles, so the expected values are doubles.
 */
using System.Collections.Generic;
using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.Parsing;
using Xunit;
using static AlroRia.Tests.Sheets;

namespace AlroRia.Tests
{
	public class EngineTests
	{
		[Fact]
		public void CalculateComputesFormulasOfTheWorkbook()
		{
			Worksheet sheet = NewSheet();
			Workbook book = sheet.Workbook;
			// In manual mode a formula is still computed when entered, but a later change to one
			// of its inputs waits for Calculate.
			book.CalculationProperties.CalculationMode = CalculationMode.Manual;
			var other = (Worksheet)book.Sheets[1];
			sheet[0, 0].Value = 2;
			sheet[1, 0].Value = 3;
			sheet[2, 0].Value = 4;
			other[0, 0].Value = 21;
			string[] formulas = { "=A1+A2*A3", "=(A1+A2)*A3^2", "=-A1^2", "=SUM(A1:A3,1)", "=IF(A1>2,\"big\",\"small\")",
				"=IF(A1=2,SUM(A1:A3))", "=DEC2BIN(A3)", "=Sheet2!A1*2", "=1/0", "=A1&\"x\"", "=NOSUCH(1)", "=ERROR.TYPE(B9)", "=HEX2DEC(B9)" };
			for (int i = 0; i < formulas.Length; i++)
				sheet[i, 1].Formula = formulas[i];
			other[0, 0].Value = 22;
			// Sheet2's A1 was 21 when B8's formula was set; its change to 22 is not seen until
			// Calculate.
			Assert.Equal(42d, sheet[7, 1].Value);
			book.Calculate();
			// With A1=2, A2=3 and A3=4, 2+3*4 gives 14 and (2+3)*4^2 gives 80. -2^2 gives 4
			// because negation binds before the power. The IF with no else and A1=2 sums to 9, 4
			// in binary is "100", and 22*2 gives 44. B9 holds #DIV/0!, so ERROR.TYPE gives 2 and
			// HEX2DEC passes the error on.
			object[] expected = { 14d, 80d, 4d, 10d, "small", 9d, "100", 44d, Errors.DivError, "2x", Errors.NameError, 2d, Errors.DivError };
			for (int i = 0; i < expected.Length; i++)
				Assert.Equal(expected[i], sheet[i, 1].Value);
			Assert.Equal("=Sheet2!A1*2", sheet[7, 1].Formula);
			Assert.Equal("=IF(A1>2,\"big\",\"small\")", sheet[4, 1].Formula);
			Assert.Equal("#DIV/0!", sheet[8, 1].Text);
		}

		[Fact]
		public void DependentsFollowTheirInputs()
		{
			Worksheet sheet = NewSheet();
			sheet[0, 0].Value = 1;
			sheet[0, 1].Formula = "=A1*10";
			sheet[0, 2].Formula = "=B1+1";
			sheet[0, 0].Value = 5;
			Assert.Equal(51d, sheet[0, 2].Value);

			// After the switch to manual mode, setting A1 to 7 leaves C1 at 51 until Calculate
			// gives 71.
			sheet.Workbook.CalculationProperties.CalculationMode = CalculationMode.Manual;
			sheet[0, 0].Value = 7;
			Assert.Equal(51d, sheet[0, 2].Value);
			sheet.Calculate();
			Assert.Equal(71d, sheet[0, 2].Value);
		}

		[Fact]
		public void MalformedFormulaThrowsAndLeavesTheCell()
		{
			Worksheet sheet = NewSheet();
			sheet[0, 0].Formula = "=1+2";
			foreach (string text in new[] { "=SUM(1,", "=1+*2", "=\"abc", "=(1+2", "=Nowhere!A1", "=1 2" })
			{
				// Each malformed text throws ParseException, and A1 keeps its earlier formula.
				Assert.Throws<ParseException>(() => sheet[0, 0].Formula = text);
				Assert.Equal("=1+2", sheet[0, 0].Formula);
			}
			// The position counts from the text after "=": "*" is the third character.
			Assert.Equal(2, Assert.Throws<ParseException>(() => sheet[0, 1].Formula = "=1+*2").Position);
		}

		[Fact]
		public void AutoSumSumsTheNumbersAboveTheSelection()
		{
			Worksheet sheet = NewSheet();
			for (int i = 0; i < 3; i++)
				sheet[i, 0].Value = i + 1;
			// With one cell selected below a run of numbers, AutoSum writes a SUM over that run,
			// which gives 1+2+3=6.
			sheet.Selection = new SingleCellRange(sheet[3, 0]);
			sheet.Selection.AutoSum("SUM");
			Assert.Equal("=SUM(A1:A3)", sheet[3, 0].Formula);
			Assert.Equal(6d, sheet[3, 0].Value);
		}

		[Fact]
		public void AFormulaReadingANameFollowsItsCellAndACircleThroughTheNameIsRefused()
		{
			Worksheet sheet = NewSheet();
			Workbook book = sheet.Workbook;
			sheet[0, 9].Value = 0.1;
			sheet[1, 9].Formula = "=Rate*1000";
			// As the Define Name command makes it, from the selection.
			sheet[0, 9].Select();
			// The name's formula is the selection's FullLabel, so Rate points at J1.
			var name = new DefinedName(book) { Formula = sheet.Selection.FullLabel };
			name.Name = "Rate";
			book.AddDefinedName(name);
			// J2 reads Rate, which is J1: 0.1*1000 gives 100.
			Assert.Equal(100d, sheet[1, 9].Value);
			sheet[0, 9].Value = 0.2;
			Assert.Equal(200d, sheet[1, 9].Value);
			// J1 would read itself through the name, so the formula is refused and J1 keeps 0.2.
			Assert.Throws<CircularReferenceException>(() => sheet[0, 9].Formula = "=Rate+1");
			Assert.Equal(0.2, sheet[0, 9].Value);
		}

		[Fact]
		public void RecalculatingInManualModeTellsTheSheetItsCellsChanged()
		{
			Worksheet sheet = NewSheet();
			Workbook book = sheet.Workbook;
			book.CalculationProperties.CalculationMode = CalculationMode.Manual;
			sheet[0, 1].Value = 1;
			sheet[0, 2].Formula = "=B1*2";
			sheet[0, 1].Value = 2;
			int contentChanges = 0;
			sheet.CellContentChanged += (sender, e) => contentChanges++;
			book.Calculate();
			Assert.Equal(4d, sheet[0, 2].Value);
			// Calculate raises CellContentChanged exactly once, for the change of C1 from 2 to 4.
			Assert.Equal(1, contentChanges);
		}

		[Fact]
		public void HiddenColumnTakesNoWidthAndHiddenActiveSheetGivesWayToAVisibleOne()
		{
			Worksheet sheet = NewSheet();
			Workbook book = sheet.Workbook;
			var changes = new List<string>();
			sheet.Columns[1].PropertyChanged += (sender, e) => changes.Add(e.PropertyName);
			// Hiding a column raises IsVisible and then ActualWidth and gives it zero width, so
			// column C starts where B does and that offset maps to C.
			sheet.Columns[1].IsVisible = false;
			Assert.Equal(0d, sheet.Columns[1].ActualWidth);
			Assert.Equal(sheet.Columns.GetOffset(1), sheet.Columns.GetOffset(2));
			Assert.Equal(2, sheet.Columns.GetIndexForOffset(sheet.Columns.GetOffset(1)));
			Assert.Equal(new[] { "IsVisible", "ActualWidth" }, changes);

			// The next visible sheet becomes active, or the one before when none follows.
			sheet.IsVisible = false;
			Assert.Same(book.Sheets[1], book.View.ActiveSheet);
			book.View.ActiveSheet = book.Sheets[2];
			book.Sheets[2].IsVisible = false;
			Assert.Same(book.Sheets[1], book.View.ActiveSheet);
		}
	}
}
