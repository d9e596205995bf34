using System.Collections.Generic;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The look of a table, known by its name such as TableStyleMedium2.
	/// </summary>
	public class TableStyle
	{
		private readonly List<TableStyleElement> _elements = new List<TableStyleElement>();

		public TableStyle(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }

		/// <summary>
		/// The formats of the parts of a table (header row, stripes...); TableStyles gives the
		/// built-in styles theirs.
		/// </summary>
		public IList<TableStyleElement> Elements { get { return _elements; } }

		public override string ToString()
		{
			return Name;
		}
	}
}
