/*
 * Keeps three optional alignment settings from the dialog. Each setter stores its value, raises a
 * change notification and marks the formatter dirty. ApplyOverride then writes to the selection
 * only the settings that hold a value.
 */
namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Holds the alignment chosen in the format dialog; only the parts that were set are
    /// written.
    /// </summary>
    internal class AlignmentFormatter : FormatterBase
    {
        private HorizontalCellAlignment? _horizontalAlignment;
        private VerticalCellAlignment? _verticalAlignment;
        private bool? _wrapText;

        public HorizontalCellAlignment? HorizontalAlignment
        {
            get { return _horizontalAlignment; }
            set { _horizontalAlignment = value; notifyPropertyChanged("HorizontalAlignment"); SetDirty(); }
        }

        public VerticalCellAlignment? VerticalAlignment
        {
            get { return _verticalAlignment; }
            set { _verticalAlignment = value; notifyPropertyChanged("VerticalAlignment"); SetDirty(); }
        }

        public bool? WrapText
        {
            get { return _wrapText; }
            set { _wrapText = value; notifyPropertyChanged("WrapText"); SetDirty(); }
        }

        /// <summary>
        /// Null means leave as is. Setting a property back to null still marks the formatter dirty,
        /// but nothing is written for that property.
        /// </summary>
        protected override void ApplyOverride(Range selection)
        {
            if (HorizontalAlignment.HasValue) selection.SetCellValue(CellProperty.HorizontalAlignment, HorizontalAlignment.Value);
            if (VerticalAlignment.HasValue) selection.SetCellValue(CellProperty.VerticalAlignment, VerticalAlignment.Value);
            if (WrapText.HasValue) selection.SetCellValue(CellProperty.WrapText, WrapText.Value);
        }
    }
}
