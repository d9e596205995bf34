using AlroRia.Spreadsheet.Internals;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Holds one font and pushes it to a cell selection or a conditional-formatting rule.
    /// </summary>
    internal class FontFormatter : FormatterBase
    {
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

        protected override void ApplyOverride(Range selection)
        {
            selection.ChangeFormatting(r => r.Font = Font);
        }

        public void ApplyRule(StandardConditionalFormattingRule rule)
        {
            if (IsDirty) rule.DifferentialStyleRecord.Font = Font;
        }
    }
}
