using System.Collections.Generic;
using System.Linq;

namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// Reads text copied from a table: one row a line ("\r\n", "\n" or "\r"), the values of a row
	/// separated by tabs.
	/// </summary>
	internal static class SimpleTextParser
	{
		/// <summary>
		/// E.g. "a\tb\r\nc" gives the rows {a, b} and {c}.
		/// </summary>
		public static IEnumerable<IEnumerable<string>> Parse(string text)
		{
			return text.Replace("\r\n", "\n").Split('\n', '\r').Select(line => line.Split('\t'));
		}
	}
}
