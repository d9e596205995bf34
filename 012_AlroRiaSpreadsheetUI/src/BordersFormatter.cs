namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Holds the borders of the format dialog, starting from those of the range's first cell.
    /// </summary>
    internal class BordersFormatter : FormatterBase
    {
        private Borders _borders;

        public BordersFormatter(Range range)
        {
            _borders = range.TopLeftCell.Borders;
        }

        public Borders Borders
        {
            get { return _borders; }
            set
            {
                _borders = value;
                notifyPropertyChanged("Borders");
                SetDirty();
            }
        }

        protected override void ApplyOverride(Range selection)
        {
            selection.ChangeFormatting(r => r.Borders = Borders);
        }
    }
}
