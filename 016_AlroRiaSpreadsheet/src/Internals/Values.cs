using System;
using System.Globalization;
using System.Text.RegularExpressions;
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Internals
{
	/// <summary>
	/// The rules of cell values: what a cell holds, how references give values, how values read
	/// as numbers and text and how they compare.
	/// </summary>
	internal static class Values
	{
		/// <summary>
		/// Numbers of any type become doubles; other values stay as they are.
		/// </summary>
		public static object Normalize(object value)
		{
			if (value is int || value is long || value is short || value is byte || value is float || value is decimal
				|| value is uint || value is ulong || value is ushort || value is sbyte)
				return Convert.ToDouble(value, CultureInfo.InvariantCulture);
			return value;
		}

		/// <summary>
		/// Typed text as a value, in the current culture: empty is null, then a number (thousands
		/// in groups of three; a trailing % divides it by 100), a DateTime for a short date (its
		/// year in four digits or two), yyyy-mm-dd, a time (on the day of serial 0, as Insert
		/// Current Time gives) or a short date and long time, from 1900 on or on the day of serial
		/// 0 (a time as a date format shows it), TRUE/FALSE, an error code, else the text.
		/// </summary>
		public static object FromText(string text)
		{
			if (string.IsNullOrEmpty(text))
				return null;
			double d;
			string number = text.EndsWith("%") ? text.Substring(0, text.Length - 1) : text;
			if (double.TryParse(number, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out d)
				&& !Regex.IsMatch(number, Regex.Escape(NumberFormatInfo.CurrentInfo.NumberGroupSeparator) + @"(?!\d{3}(\D|$))"))
				return number == text ? d : d / 100;
			DateTimeFormatInfo f = DateTimeFormatInfo.CurrentInfo;
			DateTime date;
			if (DateTime.TryParseExact(text, new[] { f.ShortDatePattern, f.ShortDatePattern.Replace("yyyy", "yy"), "yyyy-MM-dd", f.ShortTimePattern, f.LongTimePattern, "H:mm", "H:mm:ss",
				f.ShortDatePattern + " " + f.LongTimePattern }, f, DateTimeStyles.NoCurrentDateDefault, out date) && (date.Year >= 1900 || date.Date == DateTime.MinValue || date.Date == DateTime.FromOADate(0)))
				return DateTime.FromOADate(date.ToOADate());
			bool b;
			if (bool.TryParse(text, out b))
				return b;
			return ParseError(text) ?? (object)text;
		}

		public static Error ParseError(string text)
		{
			foreach (ErrorType type in Enum.GetValues(typeof(ErrorType)))
			{
				Error error = Errors.GetError(type);
				if (string.Equals(error.ToString(), text, StringComparison.OrdinalIgnoreCase))
					return error;
			}
			return null;
		}

		public static string ToText(object value)
		{
			if (value is bool)
				return (bool)value ? "TRUE" : "FALSE";
			if (value is double)
				return ((double)value).ToString("G15", CultureInfo.CurrentCulture);
			if (value is IArray)
				return ToText(Element((IArray)value, 0, 0));
			return value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// The value of a reference: a cell gives its value, a range the cell at the intersection
		/// with the formula's row or column (#VALUE! when there is none); anything else as it is.
		/// </summary>
		public static object Dereference(object value, EvaluationContext context)
		{
			var range = value as Range;
			if (range != null)
				value = Intersect(range, context.Cell) ?? (object)Errors.ValueError;
			var cell = value as Cell;
			return cell != null ? cell.Value : value;
		}

		public static Cell Intersect(Range range, Cell cell)
		{
			RangeAddress a = range.Address;
			if (a.RowSpan == 1 && a.ColumnSpan == 1)
				return range.TopLeftCell;
			if (cell == null || cell.Worksheet != range.Worksheet)
				return null;
			if (a.ColumnSpan == 1 && cell.Address.Row >= a.TopLeft.Row && cell.Address.Row <= a.BottomRight.Row)
				return range.Worksheet[cell.Address.Row, a.TopLeft.Column];
			if (a.RowSpan == 1 && cell.Address.Column >= a.TopLeft.Column && cell.Address.Column <= a.BottomRight.Column)
				return range.Worksheet[a.TopLeft.Row, cell.Address.Column];
			return null;
		}

		/// <summary>
		/// What a formula leaves in its cell: a reference gives its value, an array its first
		/// element, and nothing gives 0.
		/// </summary>
		public static object ToCellValue(object result, EvaluationContext context)
		{
			if (result is IArray)
				result = Element((IArray)result, 0, 0);
			result = Normalize(Dereference(result, context));
			if (result is double && (double.IsNaN((double)result) || double.IsInfinity((double)result)))
				return Errors.NumError;
			return result ?? 0d;
		}

		/// <summary>
		/// An array for an array value or a range of more than one cell; null otherwise.
		/// </summary>
		public static IArray AsArray(object value)
		{
			var range = value as Range;
			if (range != null && (range.RowSpan > 1 || range.ColumnSpan > 1))
			{
				var values = new object[range.RowSpan, range.ColumnSpan];
				for (int i = 0; i < range.RowSpan; i++)
					for (int j = 0; j < range.ColumnSpan; j++)
					{
						Cell cell = range.Worksheet.Cells.GetNonVolatileCell(new CellAddress(range.Address.TopLeft.Row + i, range.Address.TopLeft.Column + j));
						values[i, j] = cell == null ? null : cell.Value;
					}
				return new ArrayValue(values);
			}
			return value as IArray;
		}

		/// <summary>
		/// An element where an array of one row or one column repeats along the other direction;
		/// #N/A beyond the array.
		/// </summary>
		public static object Element(IArray array, int row, int column)
		{
			if (array.RowCount == 1)
				row = 0;
			if (array.ColumnCount == 1)
				column = 0;
			if (row < 0 || column < 0 || row >= array.RowCount || column >= array.ColumnCount)
				return Errors.NaError;
			return array[row, column];
		}

		/// <summary>
		/// A value read as a number: empty is 0, TRUE 1, a date its serial number, text when it
		/// reads as a number; false for anything else.
		/// </summary>
		public static bool TryGetDouble(object value, out double result)
		{
			result = 0;
			if (value == null)
				return true;
			if (value is double)
				result = (double)value;
			else if (value is bool)
				result = (bool)value ? 1 : 0;
			else if (value is DateTime)
				result = ((DateTime)value).ToOADate();
			else if (value is string)
				return double.TryParse((string)value, NumberStyles.Float, CultureInfo.CurrentCulture, out result);
			else
				return false;
			return true;
		}

		/// <summary>
		/// Orders values as comparisons do: numbers before text before booleans, text ignoring
		/// case; empty counts as 0, "" or FALSE against the other side.
		/// </summary>
		public static int Compare(object a, object b)
		{
			if (a == null)
				a = b is string ? (object)string.Empty : b is bool ? (object)false : 0d;
			if (b == null)
				b = a is string ? (object)string.Empty : a is bool ? (object)false : 0d;
			if (a is DateTime)
				a = ((DateTime)a).ToOADate();
			if (b is DateTime)
				b = ((DateTime)b).ToOADate();
			int rankA = Rank(a), rankB = Rank(b);
			if (rankA != rankB)
				return rankA.CompareTo(rankB);
			if (a is string)
				return string.Compare((string)a, (string)b, StringComparison.CurrentCultureIgnoreCase);
			return ((IComparable)a).CompareTo(b);
		}

		private static int Rank(object value)
		{
			return value is double ? 0 : value is string ? 1 : 2;
		}
	}
}
