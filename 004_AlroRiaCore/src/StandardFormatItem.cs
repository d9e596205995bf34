using System;
using System.Globalization;

namespace AlroRia.Core
{
    /// <summary>
    /// Renders a value through a .NET format string built from the format's tokens; a date or
    /// time code turns the serial number into a DateTime first, and "{0}" places text as it is.
    /// </summary>
    class StandardFormatItem : FormatItem
    {
        internal string format;

        public StandardFormatItem(string format)
        {
            this.format = format;
        }

        public override object Format(IFormattable obj)
        {
            if (format.Contains("{0}"))
                return string.Format(format, obj);
            if (obj is double && format.IndexOfAny(new[] { 'd', 'M', 'y', 'H', 'h', 'm', 's' }) >= 0 && format.IndexOfAny(new[] { '0', '#' }) < 0)
                obj = DateTime.FromOADate((double)obj);
            return obj.ToString(format, CultureInfo.CurrentCulture);
        }
    }
}
