/*
 * Splits the edited cell's text into formatted runs for display. When the cell's formula has
 * references, each token becomes its own run, and reference tokens get colors from a seven-color
 * cycle in order of appearance. Otherwise the whole text forms one run, followed by any suggested
 * completion drawn with white and black brushes.
 */
using System;
using System.Collections.Generic;
using AlroRia.Spreadsheet.Parsing;
using System.Diagnostics.Contracts;
using System.Windows;
using System.Windows.Media.TextFormatting;
using System.Windows.Media;
using System.Collections;

namespace AlroRia.Spreadsheet.UI.Internals
{
	class FormulaTextRunProvider : ITextRunProvider
	{
		private RichParagraphTextRunProvider dummy;
		private readonly EditedCell _cell;
		private readonly TextRunProperties _runProperties;



		public FormulaTextRunProvider(EditedCell cell, TextRunProperties runProperties)
		{
			this._cell = cell;
			this._runProperties = runProperties;
		}


		private string Text
		{
			get
			{
				return this._cell.Text;
			}
		}

		public IEnumerable<CellTextRun> GetRuns()
		{
			var formula = this._cell.Formula;
			// The formula must be non-null and have at least one reference; a formula without
			// references falls back to plain runs.
			if (formula != null && (formula.References != null && formula.References.Count > 0))
			{
				return getFormulaRuns();
			}
			return getRegularRuns();
		}

		private IEnumerable<CellTextRun> getRegularRuns()
		{
			// Empty text yields no runs at all, so a suggestion on its own is never shown.
			if (Text.Length == 0)
				yield break;
			{
				var runProps = _runProperties;
				var run = new CellTextRun(Text, runProps);
				yield return run;
				var text = _cell.SuggestionRemainingText;
				if (!string.IsNullOrEmpty(text))
				{
					yield return new CellTextRun(text, new CellInheritedTextRunProperties(_runProperties, Brushes.White, Brushes.Black));
				}
			}
		}

		private IEnumerable<CellTextRun> getFormulaRuns()
		{
			var formula = _cell.Formula;
			int i = 0;
			foreach (var token in formula.Tokens)
			{
				if (token is FormulaReference)
				{
					// The counter advances only on references, so the first reference gets color 0
					// and the eighth wraps back to it.
					yield return new CellTextRun(token.Text, new CellInheritedTextRunProperties(_runProperties, new SolidColorBrush(getColor(i++)), null));
				}
				else
				{
					yield return new CellTextRun(token.Text, _runProperties);
				}
			}
		}

		private static Color getColor(int i)
		{
			// The index modulo 7 picks one of seven fixed opaque colors. The counter from
			// getFormulaRuns starts at 0 and only grows, so the default branch is not reached from
			// there.
			switch (i % 7)
			{
				case 0:
					return Color.FromArgb(0xff, 0x00, 0x00, 0xFF);
				case 1:
					return Color.FromArgb(0xff, 0x00, 0x80, 0x00);
				case 2:
					return Color.FromArgb(0xff, 0x99, 0x00, 0xCC);
				case 3:
					return Color.FromArgb(0xff, 0x80, 0x00, 0x00);
				case 4:
					return Color.FromArgb(0xff, 0x00, 0xCC, 0x33);
				case 5:
					return Color.FromArgb(0xff, 0xff, 0x66, 0x00);
				case 6:
					return Color.FromArgb(0xff, 0xCC, 0x00, 0x99);
				default:
					throw new NotSupportedException();
			}
		}
	}
}
