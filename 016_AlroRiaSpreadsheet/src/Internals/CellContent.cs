using AlroRia.Spreadsheet.Parsing;

namespace AlroRia.Spreadsheet.Internals
{
	/// <summary>
	/// What a cell holds, taken aside to be put into another cell: value or formula (its relative
	/// references moved as far as the cell), formatting, comment and link.
	/// </summary>
	internal class CellContent
	{
		private readonly CellAddress _address;
		private readonly object _value;
		private readonly string _formula;
		private readonly CellFormattingRecord _record;
		private readonly Comment _comment;
		private readonly Hyperlink _hyperlink;

		public CellContent(Cell cell)
		{
			_address = cell.Address;
			_formula = cell.Formula;
			_value = _formula == null ? cell.Value : null;
			_record = cell.FormattingRecord;
			_comment = cell.Comment;
			_hyperlink = cell.Hyperlink;
		}

		public void ApplyTo(Cell cell)
		{
			if (_formula != null)
				cell.Formula = Moved(_formula, cell.Address - _address, cell);
			else
				cell.Value = _value;
			cell.SetFormattingRecordSafe(_record);
			cell.Comment = _comment;
			cell.Hyperlink = _hyperlink;
		}

		/// <summary>
		/// The formula with its relative references moved by the offset, for the cell.
		/// </summary>
		public static string Moved(string formula, CellRelativeAddress offset, Cell cell)
		{
			return "=" + new GenericParser { Offset = offset }.Parse(formula.Substring(1), cell.Worksheet).GetText(cell);
		}
	}
}
