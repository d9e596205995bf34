/*
 * Builds the 60 built-in table styles on the first read of BuiltInStyles and keeps them in a
 * static dictionary keyed by name. Create takes each style's theme colour from its number and adds
 * four elements: whole table, first row stripe, first column and header row. Their fill, text
 * colour and borders depend on the kind. Element wraps those choices into a differential style
 * record. Each short-named property looks up one entry, so whichever is read first triggers the
 * whole build.
 */
using System.Collections.Generic;
using AlroRia.Drawing;
using AlroRia.Spreadsheet.Internals;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The built-in table styles by name: TableStyleLight1 to 21, TableStyleMedium1 to 28 and
	/// TableStyleDark1 to 11.
	/// </summary>
	public static class TableStyles
	{
		/// <summary>
		/// Null until BuiltInStyles is first read. After that the same dictionary and the same
		/// TableStyle objects are returned every time, so a change made to one of them is seen by
		/// every later reader.
		/// </summary>
		private static Dictionary<string, TableStyle> _builtInStyles;

		public static IDictionary<string, TableStyle> BuiltInStyles
		{
			get
			{
				if (_builtInStyles == null)
				{
					// The styles go into a local dictionary, and the field is assigned only after
					// all of them are added.
					var styles = new Dictionary<string, TableStyle>();
					// Each pair gives a kind and how many styles it has: 21 Light, 28 Medium and
					// 11 Dark. Numbers start at 1 within each kind.
					foreach (var kind in new[] { new KeyValuePair<string, int>("Light", 21), new KeyValuePair<string, int>("Medium", 28), new KeyValuePair<string, int>("Dark", 11) })
						for (int i = 1; i <= kind.Value; i++)
						{
							// For example, kind Medium with i of 2 gives TableStyleMedium2, which
							// is both the key and the name passed to Create.
							string name = "TableStyle" + kind.Key + i;
							// Add throws on a repeated key; kind and number together keep every
							// name distinct.
							styles.Add(name, Create(name, kind.Key, i));
						}
					_builtInStyles = styles;
				}
				return _builtInStyles;
			}
		}

		/// <summary>
		/// A built-in style in the colour its number gives, in each run of seven: the text colour,
		/// then the six accents. Light styles draw lines over the whole table, light banded rows
		/// and a pale header row and first column; medium ones a pale table, lighter banded rows
		/// and a header row and first column in the colour with white text; dark ones the table
		/// in the darkened colour with white text, darker banded rows and a header row and first
		/// column in the text colour.
		/// </summary>
		private static TableStyle Create(string name, string kind, int number)
		{
			var style = new TableStyle(name);
			// Numbers cycle in runs of seven. When (number - 1) % 7 is 0 the colour is Text1; 1 to
			// 6 give Accent1 onward. For example, number 9 gives 8 % 7 = 1, which is Accent1 + 0,
			// and number 14 gives 13 % 7 = 6, which is Accent1 + 5.
			var color = (number - 1) % 7 == 0 ? ColorSchemeIndex.Text1 : ColorSchemeIndex.Accent1 + (number - 1) % 7 - 1;
			// Background1 serves as the text colour over the strong fills of the medium and dark
			// kinds.
			var white = new ThemeColor(ColorSchemeIndex.Background1);
			// Any kind other than Light or Medium reaches default, which is how the Dark styles
			// are built.
			switch (kind)
			{
				case "Light":
					// Light styles give the whole table no fill or font, only thin borders in the
					// style colour.
					style.Elements.Add(Element(TableStyleElementType.WholeTable, null, null, new Borders(new Border(BorderStyle.Thin, new ThemeColor(color)))));
					// With the same colour, 0.8 here gives a paler shade than the 0.6 of the first
					// column and header row.
					style.Elements.Add(Element(TableStyleElementType.FirstRowStripe, new ThemeColor(color, 0.8), null));
					style.Elements.Add(Element(TableStyleElementType.FirstColumn, new ThemeColor(color, 0.6), null));
					// No SecondRowStripe is added, so those rows show only WholeTable. Order in
					// the list does not matter, because TableLayoutInfo ranks elements by their
					// type.
					style.Elements.Add(Element(TableStyleElementType.HeaderRow, new ThemeColor(color, 0.6), null));
					break;
				case "Medium":
					style.Elements.Add(Element(TableStyleElementType.WholeTable, new ThemeColor(color, 0.8), null));
					style.Elements.Add(Element(TableStyleElementType.FirstRowStripe, new ThemeColor(color, 0.6), null));
					// First column and header row share the plain colour with white text. On the
					// top-left cell HeaderRow wins, since it comes later in TableStyleElementType.
					style.Elements.Add(Element(TableStyleElementType.FirstColumn, new ThemeColor(color), white));
					style.Elements.Add(Element(TableStyleElementType.HeaderRow, new ThemeColor(color), white));
					break;
				default:
					// Negative values darken: -0.25 for the whole table and -0.5 for the stripes,
					// every element with white text.
					style.Elements.Add(Element(TableStyleElementType.WholeTable, new ThemeColor(color, -0.25), white));
					style.Elements.Add(Element(TableStyleElementType.FirstRowStripe, new ThemeColor(color, -0.5), white));
					// Every dark style uses Text1 for its first column and header row, whatever
					// colour its number gives.
					style.Elements.Add(Element(TableStyleElementType.FirstColumn, new ThemeColor(ColorSchemeIndex.Text1), white));
					style.Elements.Add(Element(TableStyleElementType.HeaderRow, new ThemeColor(ColorSchemeIndex.Text1), white));
					break;
			}
			return style;
		}

		/// <summary>
		/// A null background or text colour leaves that part of the record null, so the record sets
		/// only what is given. A fill becomes a PatternFill of the colour, and a text colour
		/// becomes a Font with that Foreground.
		/// </summary>
		private static TableStyleElement Element(TableStyleElementType type, SpreadsheetColor background, SpreadsheetColor text, Borders borders = null)
		{
			return new TableStyleElement(type, new DifferentialStyleRecord
			{
				Background = background == null ? null : new PatternFill(background),
				Font = text == null ? null : new Font { Foreground = text },
				Borders = borders,
			});
		}

		// The built-in styles by their short names.
		public static TableStyle Light1 { get { return BuiltInStyles["TableStyleLight1"]; } }
		public static TableStyle Light2 { get { return BuiltInStyles["TableStyleLight2"]; } }
		public static TableStyle Light3 { get { return BuiltInStyles["TableStyleLight3"]; } }
		public static TableStyle Light4 { get { return BuiltInStyles["TableStyleLight4"]; } }
		public static TableStyle Light5 { get { return BuiltInStyles["TableStyleLight5"]; } }
		public static TableStyle Light6 { get { return BuiltInStyles["TableStyleLight6"]; } }
		public static TableStyle Light7 { get { return BuiltInStyles["TableStyleLight7"]; } }
		public static TableStyle Light8 { get { return BuiltInStyles["TableStyleLight8"]; } }
		public static TableStyle Light9 { get { return BuiltInStyles["TableStyleLight9"]; } }
		public static TableStyle Light10 { get { return BuiltInStyles["TableStyleLight10"]; } }
		public static TableStyle Light11 { get { return BuiltInStyles["TableStyleLight11"]; } }
		public static TableStyle Light12 { get { return BuiltInStyles["TableStyleLight12"]; } }
		public static TableStyle Light13 { get { return BuiltInStyles["TableStyleLight13"]; } }
		public static TableStyle Light14 { get { return BuiltInStyles["TableStyleLight14"]; } }
		public static TableStyle Light15 { get { return BuiltInStyles["TableStyleLight15"]; } }
		public static TableStyle Light16 { get { return BuiltInStyles["TableStyleLight16"]; } }
		public static TableStyle Light17 { get { return BuiltInStyles["TableStyleLight17"]; } }
		public static TableStyle Light18 { get { return BuiltInStyles["TableStyleLight18"]; } }
		public static TableStyle Light19 { get { return BuiltInStyles["TableStyleLight19"]; } }
		public static TableStyle Light20 { get { return BuiltInStyles["TableStyleLight20"]; } }
		public static TableStyle Light21 { get { return BuiltInStyles["TableStyleLight21"]; } }
		/// <summary>
		/// Each getter indexes the dictionary, which throws KeyNotFoundException for a missing key.
		/// Every name here lies within the counts given at the build.
		/// </summary>
		public static TableStyle Medium1 { get { return BuiltInStyles["TableStyleMedium1"]; } }
		public static TableStyle Medium2 { get { return BuiltInStyles["TableStyleMedium2"]; } }
		public static TableStyle Medium3 { get { return BuiltInStyles["TableStyleMedium3"]; } }
		public static TableStyle Medium4 { get { return BuiltInStyles["TableStyleMedium4"]; } }
		public static TableStyle Medium5 { get { return BuiltInStyles["TableStyleMedium5"]; } }
		public static TableStyle Medium6 { get { return BuiltInStyles["TableStyleMedium6"]; } }
		public static TableStyle Medium7 { get { return BuiltInStyles["TableStyleMedium7"]; } }
		public static TableStyle Medium8 { get { return BuiltInStyles["TableStyleMedium8"]; } }
		public static TableStyle Medium9 { get { return BuiltInStyles["TableStyleMedium9"]; } }
		public static TableStyle Medium10 { get { return BuiltInStyles["TableStyleMedium10"]; } }
		public static TableStyle Medium11 { get { return BuiltInStyles["TableStyleMedium11"]; } }
		public static TableStyle Medium12 { get { return BuiltInStyles["TableStyleMedium12"]; } }
		public static TableStyle Medium13 { get { return BuiltInStyles["TableStyleMedium13"]; } }
		public static TableStyle Medium14 { get { return BuiltInStyles["TableStyleMedium14"]; } }
		public static TableStyle Medium15 { get { return BuiltInStyles["TableStyleMedium15"]; } }
		public static TableStyle Medium16 { get { return BuiltInStyles["TableStyleMedium16"]; } }
		public static TableStyle Medium17 { get { return BuiltInStyles["TableStyleMedium17"]; } }
		public static TableStyle Medium18 { get { return BuiltInStyles["TableStyleMedium18"]; } }
		public static TableStyle Medium19 { get { return BuiltInStyles["TableStyleMedium19"]; } }
		public static TableStyle Medium20 { get { return BuiltInStyles["TableStyleMedium20"]; } }
		public static TableStyle Medium21 { get { return BuiltInStyles["TableStyleMedium21"]; } }
		public static TableStyle Medium22 { get { return BuiltInStyles["TableStyleMedium22"]; } }
		public static TableStyle Medium23 { get { return BuiltInStyles["TableStyleMedium23"]; } }
		public static TableStyle Medium24 { get { return BuiltInStyles["TableStyleMedium24"]; } }
		public static TableStyle Medium25 { get { return BuiltInStyles["TableStyleMedium25"]; } }
		public static TableStyle Medium26 { get { return BuiltInStyles["TableStyleMedium26"]; } }
		public static TableStyle Medium27 { get { return BuiltInStyles["TableStyleMedium27"]; } }
		public static TableStyle Medium28 { get { return BuiltInStyles["TableStyleMedium28"]; } }
		public static TableStyle Dark1 { get { return BuiltInStyles["TableStyleDark1"]; } }
		public static TableStyle Dark2 { get { return BuiltInStyles["TableStyleDark2"]; } }
		public static TableStyle Dark3 { get { return BuiltInStyles["TableStyleDark3"]; } }
		public static TableStyle Dark4 { get { return BuiltInStyles["TableStyleDark4"]; } }
		public static TableStyle Dark5 { get { return BuiltInStyles["TableStyleDark5"]; } }
		public static TableStyle Dark6 { get { return BuiltInStyles["TableStyleDark6"]; } }
		public static TableStyle Dark7 { get { return BuiltInStyles["TableStyleDark7"]; } }
		public static TableStyle Dark8 { get { return BuiltInStyles["TableStyleDark8"]; } }
		public static TableStyle Dark9 { get { return BuiltInStyles["TableStyleDark9"]; } }
		public static TableStyle Dark10 { get { return BuiltInStyles["TableStyleDark10"]; } }
		/// <summary>
		/// Dark11 has number 11, so (11 - 1) % 7 = 3 and its colour is Accent1 + 2, darkened.
		/// </summary>
		public static TableStyle Dark11 { get { return BuiltInStyles["TableStyleDark11"]; } }
	}
}
