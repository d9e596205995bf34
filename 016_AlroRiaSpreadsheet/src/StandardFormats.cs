/*
 * Turns a built-in number format id into a parsed Format. Ids with no code fall back to General.
 * Each code is parsed once, on its first request, and the result is cached under a lock.
 */
using System.Collections.Generic;
using AlroRia.Core;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The built-in number formats that files name by id (0 to 163); ids not listed are General.
	/// </summary>
	public static class StandardFormats
	{
		private static readonly Dictionary<int, string> Codes = new Dictionary<int, string>
		{
			{ 1, "0" }, { 2, "0.00" }, { 3, "#,##0" }, { 4, "#,##0.00" },
			{ 5, "$#,##0_);($#,##0)" }, { 6, "$#,##0_);[Red]($#,##0)" }, { 7, "$#,##0.00_);($#,##0.00)" }, { 8, "$#,##0.00_);[Red]($#,##0.00)" },
			{ 9, "0%" }, { 10, "0.00%" }, { 11, "0.00E+00" }, { 12, "# ?/?" }, { 13, "# ??/??" },
			{ 14, "m/d/yyyy" }, { 15, "d-mmm-yy" }, { 16, "d-mmm" }, { 17, "mmm-yy" },
			{ 18, "h:mm AM/PM" }, { 19, "h:mm:ss AM/PM" }, { 20, "h:mm" }, { 21, "h:mm:ss" }, { 22, "m/d/yyyy h:mm" },
			{ 37, "#,##0_);(#,##0)" }, { 38, "#,##0_);[Red](#,##0)" }, { 39, "#,##0.00_);(#,##0.00)" }, { 40, "#,##0.00_);[Red](#,##0.00)" },
			{ 41, "_(* #,##0_);_(* (#,##0);_(* \"-\"_);_(@_)" }, { 42, "_($* #,##0_);_($* (#,##0);_($* \"-\"_);_(@_)" },
			{ 43, "_(* #,##0.00_);_(* (#,##0.00);_(* \"-\"??_);_(@_)" }, { 44, "_($* #,##0.00_);_($* (#,##0.00);_($* \"-\"??_);_(@_)" },
			{ 45, "mm:ss" }, { 46, "[h]:mm:ss" }, { 47, "mm:ss.0" }, { 48, "##0.0E+0" }, { 49, "@" },
		};

		/// <summary>
		/// Filled lazily by GetFormat. It is read and written only inside the lock on itself, so
		/// concurrent callers share one parsed Format per id.
		/// </summary>
		private static readonly Dictionary<int, Format> Parsed = new Dictionary<int, Format>();

		public static Format GetFormat(int id)
		{
			string code;
			// Ids absent from Codes return General without parsing or caching, for example 0, 23
			// to 36, or any id above 49.
			if (!Codes.TryGetValue(id, out code))
				return AlroRia.Core.Formats.General;
			lock (Parsed)
			{
				Format format;
				if (!Parsed.TryGetValue(id, out format))
					Parsed.Add(id, format = Format.Parse(code));
				return format;
			}
		}
	}
}
