using System.Text;

namespace AlroRia.Spreadsheet.Formats.Biff
{
	/// <summary>
	/// The two character encodings of BIFF8 strings: compressed, one byte per character holding
	/// the low byte of its UTF-16 code (Latin-1), and UTF-16 little endian.
	/// </summary>
	internal static class XlEncodings
	{
		public static readonly Encoding OneByteEncoding = Encoding.GetEncoding(28591);
		public static readonly Encoding TwoByteEncoding = Encoding.Unicode;

		/// <summary>
		/// Whether every character fits the compressed form.
		/// </summary>
		public static bool FitsOneByte(string text)
		{
			foreach (char c in text)
				if (c > 0xFF)
					return false;
			return true;
		}
	}
}
