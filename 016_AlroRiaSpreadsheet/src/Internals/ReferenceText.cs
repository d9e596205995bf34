using System.Text.RegularExpressions;

namespace AlroRia.Spreadsheet.Internals
{
	public static class ReferenceText
	{
		/// <summary>
		/// A sheet name as written before "!": quoted, with quotes doubled, unless it is a plain
		/// word such as Sheet1.
		/// </summary>
		public static string QuoteSheetName(string name)
		{
			if (Regex.IsMatch(name, @"^[A-Za-z_][\w\.]*$") && !Regex.IsMatch(name, @"^[A-Za-z]{1,3}\d+$"))
				return name;
			return "'" + name.Replace("'", "''") + "'";
		}
	}
}
