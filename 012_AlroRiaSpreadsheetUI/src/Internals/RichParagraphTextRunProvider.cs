using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media.TextFormatting;
using AlroRia.Drawing;

namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// One run per run of a rich text paragraph, with its family, size, bold, italic and colour;
	/// what a run leaves unset comes from the default run properties.
	/// </summary>
	internal class RichParagraphTextRunProvider : ITextRunProvider
	{
		private readonly RichTextParagraph _paragraph;
		private readonly TextRunProperties _runProperties;
		private readonly ColorScheme _colorScheme;

		public RichParagraphTextRunProvider(RichTextParagraph paragraph, TextRunProperties runProperties, ColorScheme colorScheme)
		{
			_paragraph = paragraph;
			_runProperties = runProperties;
			_colorScheme = colorScheme;
		}

		public IEnumerable<CellTextRun> GetRuns()
		{
			return _paragraph.Runs.Where(r => !string.IsNullOrEmpty(r.Text)).Select(r => new CellTextRun(r.Text, new RunProperties(r, _runProperties, _colorScheme)));
		}

		private class RunProperties : CellTextRunPropertiesBase
		{
			public RunProperties(RichTextRun run, TextRunProperties parent, ColorScheme colorScheme)
			{
				_typeFace = SpreadsheetFont.CreateTypeface(run.FontFamily ?? parent.Typeface.FontFamily,
					run.IsItalic ? FontStyles.Italic : FontStyles.Normal, run.IsBold ? FontWeights.Bold : FontWeights.Normal);
				_size = run.FontSize * 96 / 72;
				_foregroundBrush = ColorToBrushConverter.GetBrush(run.Foreground, colorScheme) ?? parent.ForegroundBrush;
				_backgroundBrush = parent.BackgroundBrush;
			}
		}
	}
}
