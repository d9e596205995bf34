using System;
using System.Text;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Zero-based position of a cell: row 0, column 0 is A1.
	/// </summary>
	public struct CellAddress : IEquatable<CellAddress>
	{
		public const int MaxRowIndex = 1048575;
		public const int MaxColumnIndex = 16383;

		private readonly int _row;
		private readonly int _column;

		public CellAddress(int row, int column)
		{
			_row = row;
			_column = column;
		}

		public int Row { get { return _row; } }
		public int Column { get { return _column; } }

		/// <summary>
		/// The A1 label, e.g. row 1, column 27 gives "AB2".
		/// </summary>
		public string Label
		{
			get { return GetColumnLabel(_column) + (_row + 1); }
		}

		/// <summary>
		/// Letters of a zero-based column: 0 is "A", 25 "Z", 26 "AA".
		/// </summary>
		public static string GetColumnLabel(int column)
		{
			var sb = new StringBuilder();
			for (int c = column + 1; c > 0; c = (c - 1) / 26)
				sb.Insert(0, (char)('A' + (c - 1) % 26));
			return sb.ToString();
		}

		/// <summary>
		/// Zero-based column of letters such as "AB" (27); -1 when they are not all letters.
		/// </summary>
		public static int ParseColumnLabel(string letters)
		{
			int result = 0;
			foreach (char ch in letters.ToUpperInvariant())
			{
				if (ch < 'A' || ch > 'Z')
					return -1;
				result = result * 26 + (ch - 'A' + 1);
			}
			return result - 1;
		}

		public static CellAddress operator +(CellAddress address, CellRelativeAddress offset)
		{
			return new CellAddress(address.Row + offset.Row, address.Column + offset.Column);
		}

		public static CellAddress operator -(CellAddress address, CellRelativeAddress offset)
		{
			return new CellAddress(address.Row - offset.Row, address.Column - offset.Column);
		}

		public static CellRelativeAddress operator -(CellAddress a, CellAddress b)
		{
			return new CellRelativeAddress(a.Row - b.Row, a.Column - b.Column);
		}

		public static bool operator ==(CellAddress a, CellAddress b) { return a.Equals(b); }
		public static bool operator !=(CellAddress a, CellAddress b) { return !a.Equals(b); }

		public bool Equals(CellAddress other)
		{
			return _row == other._row && _column == other._column;
		}

		public override bool Equals(object obj)
		{
			return obj is CellAddress && Equals((CellAddress)obj);
		}

		public override int GetHashCode()
		{
			return (_row << 14) ^ _column;
		}

		public override string ToString()
		{
			return Label;
		}
	}
}
