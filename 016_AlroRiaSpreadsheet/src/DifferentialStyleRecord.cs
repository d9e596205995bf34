using AlroRia.Core;
using AlroRia.Spreadsheet.Internals;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Formatting applied over that of a cell, as by a conditional format or a table part; only
	/// what it sets (not null) changes the cell.
	/// </summary>
	public class DifferentialStyleRecord
	{
		public Fill Background { get; set; }
		public Borders Borders { get; set; }
		public Font Font { get; set; }
		public Format Format { get; set; }
		public InternalNumberFormat NumberFormat { get; set; }
		public CellAlignment Alignment { get; set; }
		public CellProtection Protection { get; set; }

		public DifferentialStyleRecord Clone()
		{
			return (DifferentialStyleRecord)MemberwiseClone();
		}

		public CellAlignment EnsureAlignment()
		{
			return Alignment ?? (Alignment = new CellAlignment());
		}

		public CellProtection EnsureProtection()
		{
			return Protection ?? (Protection = new CellProtection());
		}

		public Font EnsureFont()
		{
			return Font ?? (Font = new Font());
		}
	}
}
