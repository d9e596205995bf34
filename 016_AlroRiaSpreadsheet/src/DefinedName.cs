using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A name standing for an expression in formulas; a name of a worksheet is known only on it.
	/// </summary>
	public class DefinedName
	{
		public DefinedName(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }
		public Expression Expression { get; set; }

		/// <summary>
		/// The worksheet the name belongs to; null for a name of the workbook.
		/// </summary>
		public Worksheet Worksheet { get; set; }

		public bool IsHidden { get; set; }
		public string Comment { get; set; }

		public override string ToString()
		{
			return Name;
		}
	}
}
