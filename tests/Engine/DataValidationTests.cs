using System;
using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.UI.Internals;
using Xunit;
using static AlroRia.Tests.Sheets;

namespace AlroRia.Tests
{
	public class DataValidationTests
	{
		[Fact]
		public void EnteredValuesAreCheckedByTypeOperatorAndBounds()
		{
			Worksheet sheet = NewSheet();
			sheet[0, 3].Value = 10;
			sheet[1, 3].Value = "Pear";
			sheet[2, 3].Value = "Plum";
			var validation = new DataValidation { Range = sheet.GetRange("A1:A3"), Type = DataValidationType.Whole, AllowBlank = true, ShowErrorMessage = true };
			validation.Formula1Text = "1";
			validation.Formula2Text = "=$D$1";
			sheet.DataValidations.Add(validation);
			Cell cell = sheet[1, 0];
			Func<string, bool> accepts = text => { cell.LocalizedFormula = text; return validation.IsValid(cell); };

			// A whole number between 1 and D1; a blank passes only with AllowBlank.
			Assert.True(accepts("10"));
			Assert.False(accepts("2.5"));
			Assert.False(accepts("11"));
			Assert.False(accepts("ten"));
			Assert.True(accepts(""));
			validation.AllowBlank = false;
			Assert.False(accepts(""));

			validation.Type = DataValidationType.Decimal;
			validation.Operator = DataValidationOperator.GreaterThan;
			Assert.True(accepts("=1+0.5"));
			Assert.False(accepts("1"));

			validation.Type = DataValidationType.TextLength;
			validation.Operator = DataValidationOperator.NotBetween;
			Assert.True(accepts("eleven char"));
			Assert.False(accepts("ten"));

			// A list typed as items, or given as a range.
			validation.Type = DataValidationType.List;
			validation.Formula1Text = "Apple, Banana";
			Assert.True(accepts("banana"));
			Assert.False(accepts("Cherry"));
			sheet[3, 3].Comment = new Comment();
			validation.Formula1Text = "=$D$2:$D$4";
			Assert.True(accepts("plum"));
			Assert.False(accepts("Apple"));
			// A cell with only a comment is no item.
			Assert.False(accepts(""));

			validation.Type = DataValidationType.Custom;
			// Written for the range's top-left cell, A1 reads the cell checked.
			validation.Formula1Text = "=A1>5";
			Assert.True(accepts("7"));
			Assert.False(accepts("4"));

			// The editor keeps a value its cell accepts, with no alert.
			new EditedCell(null, cell, "7").Commit("7");
			Assert.Equal(7d, cell.Value);
		}
	}
}
