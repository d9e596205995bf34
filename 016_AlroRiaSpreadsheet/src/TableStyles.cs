using System.Collections.Generic;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The built-in table styles by name: TableStyleLight1 to 21, TableStyleMedium1 to 28 and
	/// TableStyleDark1 to 11.
	/// </summary>
	public static class TableStyles
	{
		private static Dictionary<string, TableStyle> _builtInStyles;

		public static IDictionary<string, TableStyle> BuiltInStyles
		{
			get
			{
				if (_builtInStyles == null)
				{
					var styles = new Dictionary<string, TableStyle>();
					foreach (var kind in new[] { new KeyValuePair<string, int>("Light", 21), new KeyValuePair<string, int>("Medium", 28), new KeyValuePair<string, int>("Dark", 11) })
						for (int i = 1; i <= kind.Value; i++)
						{
							string name = "TableStyle" + kind.Key + i;
							styles.Add(name, new TableStyle(name));
						}
					_builtInStyles = styles;
				}
				return _builtInStyles;
			}
		}
	}
}
