using System.Collections;
using System.Collections.Generic;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A computed array of values, e.g. an array constant or the values of a range.
	/// </summary>
	public class ArrayValue : IArray
	{
		private readonly object[,] _values;

		public ArrayValue(object[,] values)
		{
			_values = values;
		}

		public object this[int row, int column] { get { return _values[row, column]; } }
		public int RowCount { get { return _values.GetLength(0); } }
		public int ColumnCount { get { return _values.GetLength(1); } }

		/// <summary>
		/// Row by row.
		/// </summary>
		public IEnumerator<object> GetEnumerator()
		{
			for (int i = 0; i < RowCount; i++)
				for (int j = 0; j < ColumnCount; j++)
					yield return _values[i, j];
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
