using System;
using System.Collections.Generic;

namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// The orders of the sort commands: numbers before text before logical values before errors,
	/// empty cells last in both directions; errors are all equal.
	/// </summary>
	internal static class CellComparator
	{
		public static int CompareCellsUp(Cell a, Cell b)
		{
			return Compare(a, b, 1);
		}

		public static int CompareCellsDown(Cell a, Cell b)
		{
			return Compare(a, b, -1);
		}

		private static int Compare(Cell a, Cell b, int sign)
		{
			object x = a.Value, y = b.Value;
			// A date compares with numbers by its serial.
			if (x is DateTime)
				x = ((DateTime)x).ToOADate();
			if (y is DateTime)
				y = ((DateTime)y).ToOADate();
			if (x == null || y == null)
				return (x == null ? 1 : 0) - (y == null ? 1 : 0);
			int rank = Rank(x).CompareTo(Rank(y));
			if (rank != 0)
				return sign * rank;
			int result = x is string ? string.Compare((string)x, (string)y, StringComparison.CurrentCultureIgnoreCase) : x is Error ? 0 : Comparer<object>.Default.Compare(x, y);
			return sign * result;
		}

		private static int Rank(object value)
		{
			return value is double ? 0 : value is string ? 1 : value is bool ? 2 : 3;
		}
	}
}
