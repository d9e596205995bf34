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

        /// <summary>
        /// The code of the format, picked from a list or typed; the null a list gives while it
        /// changes leaves the format as it is.
        /// </summary>
        public string Code
        {
            get { return _format != null ? _format.Code : null; }
            set
            {
                if (value == null) return;
                Format = Format.Parse(value);
                notifyPropertyChanged("Code");
            }
        }

        protected override void ApplyOverride(Range selection)
        {
            selection.SetCellValue(CellProperty.Format, Format);
        }
    }
}
