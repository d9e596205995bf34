namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// A number format code offered in the Format Cells dialog under a name.
	/// </summary>
	public class NamedFormat
	{
		public string Name { get; set; }

		public string Code { get; set; }

		public static NamedFormat CreateNamedFormat(string name, string code)
		{
			return new NamedFormat { Name = name, Code = code };
		}

		/// <summary>
		/// A date format is named by its code, e.g. "d-mmm-yy".
		/// </summary>
		public static NamedFormat CreateDateFormat(string code)
		{
			return CreateNamedFormat(code, code);
		}
	}
}
