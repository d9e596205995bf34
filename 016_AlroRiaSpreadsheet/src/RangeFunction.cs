using System;
using System.Linq;
using AlroRia.Spreadsheet.Internals;
using AlroRia.Spreadsheet.Parsing;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// What pasting copies from a cell to another: its value, its formula, its formatting (with
	/// or without borders), its comment and link.
	/// </summary>
	public class RangeFunction
	{
		[Flags]
		internal enum Parts
		{
			Value = 1,
			Formula = 2,
			Format = 4,
			Borders = 8,
			Extras = 16,
			All = Value | Formula | Format | Borders | Extras,
		}

		private readonly Parts _parts;

		internal RangeFunction(Parts parts)
		{
			_parts = parts;
			TableFunction = new TableFunction((parts & Parts.All) == Parts.All);
		}

		/// <summary>
		/// What becomes of the tables of the copied cells.
		/// </summary>
		public TableFunction TableFunction { get; private set; }

		private bool Has(Parts part)
		{
			return (_parts & part) != 0;
		}

		/// <summary>
		/// Whether the values or formulas go with the cells.
		/// </summary>
		internal bool MovesContents
		{
			get { return Has(Parts.Value) || Has(Parts.Formula); }
		}

		/// <summary>
		/// Copies into the target what the function takes from the source; a formula has its
		/// relative references moved as far as the target, unless the cells are moved: then it
		/// reads the same cells, named with their sheet when it moves to another one.
		/// </summary>
		public void Apply(Cell source, Cell target, bool moved = false)
		{
			if (Has(Parts.Formula) && source.Formula != null)
				target.Formula = !moved ? CellContent.Moved(source.Formula, target.Address - source.Address, target)
					: source.Worksheet == target.Worksheet ? source.Formula
					: "=" + new GenericParser { Owner = target.Worksheet }.Parse(source.Formula.Substring(1), source.Worksheet).GetText(target);
			else if (MovesContents)
				target.Value = source.Value;
			if (Has(Parts.Format))
			{
				CellFormattingRecord record = source.FormattingRecord;
				if (!Has(Parts.Borders) && (record != null || target.FormattingRecord != null))
				{
					var copy = new CellFormattingRecord();
					if (record != null)
						copy.CopyFrom(record);
					copy.Borders = target.FormattingRecord != null ? target.FormattingRecord.Borders : null;
					record = copy;
				}
				target.SetFormattingRecordSafe(record);
			}
			if (Has(Parts.Extras))
			{
				target.Comment = source.Comment;
				target.Hyperlink = source.Hyperlink;
			}
		}

		/// <summary>
		/// Removes from the cell what the function copies, as cutting does.
		/// </summary>
		public void ClearCell(Cell cell)
		{
			if (MovesContents)
				cell.Value = null;
			if (Has(Parts.Format))
				cell.SetFormattingRecordSafe(null);
			if (Has(Parts.Extras))
			{
				cell.Comment = null;
				cell.Hyperlink = null;
			}
		}
	}
}
