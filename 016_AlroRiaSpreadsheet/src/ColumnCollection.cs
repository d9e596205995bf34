using System.Collections.Generic;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The columns of a worksheet; a column object is made the first time its index is asked for and
	/// kept, so references to it stay on the same column.
	/// </summary>
	public class ColumnCollection
	{
		private readonly Worksheet _worksheet;
		private readonly Dictionary<int, Column> _columns = new Dictionary<int, Column>();

		internal ColumnCollection(Worksheet worksheet)
		{
			_worksheet = worksheet;
		}

		public Column this[int index]
		{
			get
			{
				Column column;
				if (!_columns.TryGetValue(index, out column))
					_columns.Add(index, column = new Column(_worksheet, index));
				return column;
			}
		}

		public int Count
		{
			get { return CellAddress.MaxColumnIndex + 1; }
		}
	}
}
