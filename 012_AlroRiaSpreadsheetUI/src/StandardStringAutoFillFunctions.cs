/*
 * Supplies the built-in lists that string auto-fill can continue. They come in this order: full
 * month names, abbreviated month names, full day names and abbreviated day names, each taken from
 * the current culture. GetAll is lazy, so each list is built only when the enumeration reaches it,
 * and every new enumeration builds fresh lists.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace AlroRia.Spreadsheet.UI
{
    internal static class StandardStringAutoFillFunctions
    {
        public static IEnumerable<List<string>> GetAll()
        {
            yield return getMonthNames();
            yield return getShortMonthNames();
            yield return getDayNames();
            yield return getShortDayNames();
        }

        #region Private Methods

        private static List<string> getMonthNames()
        {
            List<string> result = new List<string>();
            // Month numbers 1 to 12 are used, leaving out the culture's optional thirteenth month,
            // so each month list has 12 entries, January to December in an English culture.
            for (int i = 1; i < 13; i++)
                result.Add(CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(i));
            return result;
        }

        private static List<string> getShortMonthNames()
        {
            List<string> result = new List<string>();
            for (int i = 1; i < 13; i++)
                result.Add(CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName(i));
            return result;
        }

        private static List<string> getDayNames()
        {
            List<string> result = new List<string>();
            // Enum.GetValues returns DayOfWeek in numeric order, Sunday (0) to Saturday (6), so
            // both day lists have seven names, starting with Sunday.
            foreach (DayOfWeek dow in Enum.GetValues(typeof(DayOfWeek)))
                result.Add(CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(dow));
            return result;
        }

        private static List<string> getShortDayNames()
        {
            List<string> result = new List<string>();
            foreach (DayOfWeek dow in Enum.GetValues(typeof(DayOfWeek)))
                result.Add(CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedDayName(dow));
            return result;
        }

        #endregion
    }
}
