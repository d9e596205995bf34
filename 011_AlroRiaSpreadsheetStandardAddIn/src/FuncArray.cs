using System;
using System.Collections.Generic;

namespace AlroRia.Spreadsheet.StandardAddIn
{
	/// <summary>
	/// Implements an <see cref="IArray"/> that delegates implementation to a <see cref="Func{T1, T2, TResult}"/>.
	/// </summary>
	internal sealed class FuncArray : IArray
	{
		#region Private Fields

		/// <summary>
		/// Called with zero-based row and column; the indexer passes any offsets straight through
		/// without checking them against the counts.
		/// </summary>
		private readonly Func<int, int, object> _func;
		private readonly int _rowCount;
		private readonly int _columnCount;

		#endregion
		#region Constructor

		/// <summary>
		/// Constructs a new <see cref="FuncArray"/>.
		/// </summary>
		/// <param name="func">A delegate providing the array's items.</param>
		/// <param name="rowCount">The array's number of rows.</param>
		/// <param name="columnCount">The array's number of columns.</param>
		public FuncArray(Func<int, int, object> func, int rowCount, int columnCount)
		{
			// Arguments are stored unchecked, so a zero or negative count makes enumeration yield
			// nothing.
			_func = func;
			_rowCount = rowCount;
			_columnCount = columnCount;
		}

		#endregion
		#region Members

		/// <summary>
		/// Converts an <see cref="IArray"/> into an <see cref="IEnumerator{T}"/> of <see cref="Object"/>.
		/// </summary>
		/// <returns>An <see cref="IEnumerator{T}"/> of <see cref="Object"/>.</returns>
		public IEnumerator<object> GetEnumerator()
		{
			// Row-major order: every column of row 0 is yielded before row 1, so a 2x3 array
			// yields (0,0),(0,1),(0,2),(1,0),(1,1),(1,2). Nothing is cached, so each pass calls
			// the delegate again for every cell.
			for(int i = 0; i < RowCount; i++)
			{
				for(int j = 0; j < ColumnCount; j++)
					yield return this[i, j];
			}
		}

		/// <summary>
		/// The non-generic enumerator reuses the generic one, so both give the same order.
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// Returns the value at the specified zero-based row and column offsets.
		/// </summary>
		/// <param name="row">The zero-based row offset.</param>
		/// <param name="column">The zero-based column offset.</param>
		/// <returns>The value of the cell at the specified zero-based row and column offsets.</returns>
		public object this[int row, int column] => _func(row, column);

		/// <summary>
		/// Gets the number of rows in the array.
		/// </summary>
		/// <value>The number of rows in the array.</value>
		public int RowCount => _rowCount;

		/// <summary>
		/// Gets the number of columns in the array.
		/// </summary>
		/// <value>The number of columns in the array.</value>
		public int ColumnCount => _columnCount;
		#endregion
	}
}
