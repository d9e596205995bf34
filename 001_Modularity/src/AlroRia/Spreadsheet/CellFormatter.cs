using System;
using System.Globalization;
using AlroRia.Core;

namespace AlroRia.Spreadsheet
{
    /// <summary>
    /// Puts the values of a data module's grid into cells: dates get a date format, numbers
    /// arrive as text and are stored as numbers.
    /// </summary>
    public static class CellFormatter
    {
        static Format _dateTime;

        /// <summary>
        /// Gives the cell a date format for the value: the short date, or date and time when the
        /// value has a time of day.
        /// </summary>
        public static void ApplyDateFormat(Cell cell, object value)
        {
            if (((DateTime)value).TimeOfDay == TimeSpan.Zero)
                cell.Format = Core.Formats.ShortDate;
            else
                cell.Format = _dateTime ?? (_dateTime = Format.Parse("m/d/yyyy h:mm"));
        }

        /// <summary>
        /// Stores the number that the text gives in the current culture; text that is not a
        /// number leaves the cell as it was.
        /// </summary>
        public static void TrySetDouble(Cell cell, string text)
        {
            double d;
            if (double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out d))
                cell.Value = d;
        }
    }
}
