using AlroRia.Spreadsheet;
using Xunit;
using static AlroRia.Tests.Sheets;

namespace AlroRia.Tests
{
	public class CellFormatterTests
	{
		// ApplyDateFormat reads AlroRia.Core's formats, whose clauses hold WPF colours: not under Mono.
		[Fact]
		public void NumberTextBecomesANumberAndOtherTextLeavesTheCell()
		{
			Worksheet sheet = NewSheet();
			CellFormatter.TrySetDouble(sheet[0, 0], 12.5.ToString());
			Assert.Equal(12.5, sheet[0, 0].Value);
			sheet[1, 0].Value = "x";
			CellFormatter.TrySetDouble(sheet[1, 0], "n/a");
			Assert.Equal("x", sheet[1, 0].Value);
		}
	}
}
