using System;
using AlroRia.Spreadsheet.Extensibility;

namespace AlroRia.Spreadsheet.AnalysisToolPak {
	/// <summary>
	/// Digits of a number base that the engineering functions read and write, at most ten digits
	/// as the spreadsheet allows.
	/// </summary>
	internal sealed class Base {
		public static readonly Base Base2 = new Base(2);
		public static readonly Base Base8 = new Base(8);
		public static readonly Base Base16 = new Base(16);
		private const string Digits = "0123456789ABCDEF";
		private readonly int _radix;
		private Base(int radix) {
			_radix = radix;
		}
		/// <summary>
		/// Reads the digits as an unsigned value (any case); more than ten digits, or a digit not of
		/// this base, gives #NUM!. Empty text is 0.
		/// </summary>
		public long Parse(string number) {
			if (number.Length > 10)
				throw new ErrorException(Errors.NumError);
			long value = 0;
			foreach (char c in number.ToUpperInvariant()) {
				int digit = Digits.IndexOf(c);
				if (digit < 0 || digit >= _radix)
					throw new ErrorException(Errors.NumError);
				value = value * _radix + digit;
			}
			return value;
		}
		/// <summary>
		/// Writes value, padded with zeros to places digits when places is given (not 0); fewer
		/// places than digits, or negative places, give #NUM!.
		/// </summary>
		public string GetValue(long value, double places) {
			string s = System.Convert.ToString(value, _radix).ToUpperInvariant();
			int width = (int)places;
			if (width < 0 || (width > 0 && width < s.Length))
				throw new ErrorException(Errors.NumError);
			return s.PadLeft(width, '0');
		}
	}
}
