using System.Windows.Media;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A piece of rich text with its own font.
	/// </summary>
	public class RichTextRun
	{
		public RichTextRun(string text)
		{
			Text = text;
		}

		public string Text { get; set; }
		public bool IsBold { get; set; }
		public bool IsItalic { get; set; }
		public double FontSize { get; set; } = 10;
		// The family as an object; FontFamily gives it as a FontFamily.
		private object _fontFamily;

		public FontFamily FontFamily
		{
			get { return (FontFamily)_fontFamily; }
			set { _fontFamily = value; }
		}
		public SpreadsheetColor Foreground { get; set; }
	}
}
