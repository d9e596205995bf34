using System;
using System.Globalization;

namespace AlroRia.Core
{
    /// <summary>
    /// "[h]": the whole hours of the value, days included, so 1.5 (a day and a half) gives 36.
    /// </summary>
    class TotalHoursFormatItem : FormatItem
    {
        public override object Format(IFormattable obj)
        {
            // Counted in whole milliseconds, as a DateTime reads the value, so 14:00 gives 14.
            var milliseconds = Math.Round(Convert.ToDouble(obj, CultureInfo.InvariantCulture) * 86400000);
            return Math.Truncate(milliseconds / 3600000).ToString(CultureInfo.CurrentCulture);
        }
    }
}
