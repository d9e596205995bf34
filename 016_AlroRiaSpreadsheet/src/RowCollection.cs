using System.Collections.Generic;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The rows of a worksheet; a row object is made the first time its index is asked for and
	/// kept, so references to it stay on the same row.
	/// </summary>
	public class RowCollection
	{
		private readonly Worksheet _worksheet;
		private readonly Dictionary<int, Row> _rows = new Dictionary<int, Row>();

		internal RowCollection(Worksheet worksheet)
		{
			_worksheet = worksheet;
		}

		public Row this[int index]
		{
			get
			{
				Row row;
				if (!_rows.TryGetValue(index, out row))
					_rows.Add(index, row = new Row(_worksheet, index));
				return row;
			}
		}

		public int Count
		{
			get { return CellAddress.MaxRowIndex + 1; }
		}
	}
}
