/*
 * Keeps one Font for the font page of the format dialog and writes it, once changed, to a selected
 * range or to a conditional-formatting rule. Each part setter clones the current font, changes the
 * clone, freezes it and stores it through Font. That setter raises the change notification, marks
 * the formatter dirty and, when a differential style record was given, writes the font to that
 * record at once.
 */
using System;
using System.Windows;
using System.Windows.Media;
using AlroRia.Spreadsheet.Internals;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Holds one font and pushes it to a cell selection or a conditional-formatting rule.
    /// </summary>
    internal class FontFormatter : FormatterBase
    {
        /// <summary>
        /// Null when built from a FormattingRecord, so changes then stay in this formatter until
        /// they are applied.
        /// </summary>
        private readonly DifferentialStyleRecord _record;
        private Font _font;

        public FontFormatter(FormattingRecord record)
        {
            _font = record.Font;
        }

        /// <summary>
        /// Setting Font also writes it to the record, as BackgroundFormatter does.
        /// </summary>
        public FontFormatter(DifferentialStyleRecord record)
        {
            _record = record;
            _font = record.Font;
        }

        public Font Font
        {
            get { return _font; }
            set
            {
                _font = value;
                if (_record != null) _record.Font = value;
                notifyPropertyChanged("Font");
                SetDirty();
            }
        }

        /// <summary>
        /// The parts of the font the dialog sets; each change makes a new font, as Range does.
        /// </summary>
        public FontFamily FontFamily
        {
            get { return _font != null ? _font.FontFamily : null; }
            set { ChangeFont(f => { f.FontFamily = value; f.Name = value == null ? null : value.Source; }); }
        }

        public double Size
        {
            // With no font yet, the size reads as 10.
            get { return _font != null ? _font.Size : 10; }
            set { ChangeFont(f => f.Size = value); }
        }

        public bool IsBold
        {
            // Any weight at or above Bold's OpenType weight, such as Black, reads as bold; setting
            // false gives Normal.
            get { return _font != null && _font.FontWeight.ToOpenTypeWeight() >= FontWeights.Bold.ToOpenTypeWeight(); }
            set { ChangeFont(f => f.FontWeight = value ? FontWeights.Bold : FontWeights.Normal); }
        }

        public bool IsItalic
        {
            get { return _font != null && _font.FontStyle == FontStyles.Italic; }
            set { ChangeFont(f => f.FontStyle = value ? FontStyles.Italic : FontStyles.Normal); }
        }

        public SpreadsheetColor Foreground
        {
            get { return _font != null ? _font.Foreground : null; }
            set { ChangeFont(f => f.Foreground = value); }
        }

        private void ChangeFont(Action<Font> change)
        {
            // With no font yet, a new Font is changed. The current font is never edited in place:
            // the clone is changed and frozen before it replaces it.
            Font font = _font != null ? _font.Clone() : new Font();
            change(font);
            font.Freeze();
            Font = font;
        }

        protected override void ApplyOverride(Range selection)
        {
            selection.ChangeFormatting(r => r.Font = Font);
        }

        public void ApplyRule(StandardConditionalFormattingRule rule)
        {
            // An unchanged formatter leaves the rule's font as it is.
            if (IsDirty) rule.DifferentialStyleRecord.Font = Font;
        }
    }
}
