using AlroRia.Core;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Holds the number format chosen in the format dialog.
    /// </summary>
    internal class FormatFormatter : FormatterBase
    {
        private Format _format;

        public Format Format
        {
            get { return _format; }
            set
            {
                _format = value;
                notifyPropertyChanged("Format");
                SetDirty();
            }
        }

        protected override void ApplyOverride(Range selection)
        {
            selection.SetCellValue(CellProperty.Format, Format);
        }
    }
}
