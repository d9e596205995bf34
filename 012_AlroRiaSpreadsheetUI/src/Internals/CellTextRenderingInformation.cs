using System;
using System.Globalization;
using System.Text;
using System.Windows;
using System.Windows.Media;

namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// The laid-out text of one cell: the main text, an optional right-hand part (text split by
	/// the format), an optional repeated fill text, and the column width it was made for.
	/// </summary>
	internal class CellTextRenderingInformation
	{
		/// <summary>
		/// The column's character width when the text was made; a general-format number is laid
		/// out again once the column width differs.
		/// </summary>
		internal double lastColumnWidth;

		public CellTextRenderingInformation(FormattedText formattedText, double columnWidth)
		{
			FormattedText = formattedText;
			lastColumnWidth = columnWidth;
		}

		public FormattedText FormattedText { get; private set; }
		public FormattedText RightFormattedText { get; set; }
		public Transform Transform { get; set; }

		/// <summary>
		/// Text shown as is, not aligned within the cell (split or repeated text).
		/// </summary>
		public bool IsSpecial { get; set; }

		/// <summary>
		/// The text repeated to fill the cell width; null for none.
		/// </summary>
		public string RepeatText { get; set; }

		public bool HasRepeatText { get { return !string.IsNullOrEmpty(RepeatText); } }

		public double TextHeight { get { return FormattedText.Height; } }

		public double TotalTextWidth
		{
			get { return FormattedText.WidthIncludingTrailingWhitespace + (RightFormattedText != null ? RightFormattedText.WidthIncludingTrailingWhitespace : 0); }
		}

		/// <summary>
		/// The main text followed by as many copies of the repeat text as fit the width; null when
		/// not even the main text fits.
		/// </summary>
		public FormattedText GetRepeatText(double width, CellDisplayInfoKey key, ColorMode mode)
		{
			var cell = key.Cell;
			Brush brush = mode == ColorMode.Selected ? Brushes.Black : ColorToBrushConverter.GetBrush(cell.ActualForeground, cell.Worksheet.Workbook.ColorScheme) ?? Brushes.Black;
			Func<string, FormattedText> make = s => new FormattedText(s, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, cell.Typeface, cell.ActualFontSizeInPixel, brush);
			double left = width - FormattedText.WidthIncludingTrailingWhitespace;
			if (left < 0)
				return null;
			double one = make(RepeatText).WidthIncludingTrailingWhitespace;
			var text = new StringBuilder(FormattedText.Text);
			for (int i = one > 0 ? (int)(left / one) : 0; i > 0; i--)
				text.Append(RepeatText);
			return make(text.ToString());
		}
	}
}
