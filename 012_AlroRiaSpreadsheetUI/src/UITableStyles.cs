/*
 * Lists the table styles offered in the UI in a fixed order: 21 Light, then 28 Medium, then 11
 * Dark, 60 in all. The order comes from an iterator property. The public property copies that
 * iterator into a fresh list on each read, so callers can sort or change their list without
 * touching what others see.
 */
using System.Collections.Generic; 
using System.Windows; 
using AlroRia.Spreadsheet.UI.Internals;
using AlroRia.Drawing;
using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.UI.Internals.Resources;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Lists the table styles available in th UI. 
    /// </summary>
    public static class UITableStyles
    {
        /// <summary>
        /// Returns a list of all of the styles. 
        /// </summary>
        public static List<TableStyle> Styles
        {
            // Each read builds a new list of 60 styles by running the iterator again, so a caller
            // that reads this in a loop pays that cost each time.
            get { return new List<TableStyle>(stylesImp); }
        }

        /// <summary>
        /// Yields the styles one at a time in display order. The list above depends on this order,
        /// and a style added here appears in every later read of Styles.
        /// </summary>
        private static IEnumerable<TableStyle> stylesImp
        {
            get
            {
                // Light1 through Light21 come first, 21 entries at indexes 0 through 20.
                yield return TableStyles.Light1;
                yield return TableStyles.Light2;
                yield return TableStyles.Light3;
                yield return TableStyles.Light4;
                yield return TableStyles.Light5;
                yield return TableStyles.Light6;
                yield return TableStyles.Light7;
                yield return TableStyles.Light8;
                yield return TableStyles.Light9;
                yield return TableStyles.Light10;
                yield return TableStyles.Light11;
                yield return TableStyles.Light12;
                yield return TableStyles.Light13;
                yield return TableStyles.Light14;
                yield return TableStyles.Light15;
                yield return TableStyles.Light16;
                yield return TableStyles.Light17;
                yield return TableStyles.Light18;
                yield return TableStyles.Light19;
                yield return TableStyles.Light20;
                yield return TableStyles.Light21;
                // Medium1 through Medium28 follow, 28 entries starting at list index 21.
                yield return TableStyles.Medium1;
                yield return TableStyles.Medium2;
                yield return TableStyles.Medium3;
                yield return TableStyles.Medium4;
                yield return TableStyles.Medium5;
                yield return TableStyles.Medium6;
                yield return TableStyles.Medium7;
                yield return TableStyles.Medium8;
                yield return TableStyles.Medium9;
                yield return TableStyles.Medium10;
                yield return TableStyles.Medium11;
                yield return TableStyles.Medium12;
                yield return TableStyles.Medium13;
                yield return TableStyles.Medium14;
                yield return TableStyles.Medium15;
                yield return TableStyles.Medium16;
                yield return TableStyles.Medium17;
                yield return TableStyles.Medium18;
                yield return TableStyles.Medium19;
                yield return TableStyles.Medium20;
                yield return TableStyles.Medium21;
                yield return TableStyles.Medium22;
                yield return TableStyles.Medium23;
                yield return TableStyles.Medium24;
                yield return TableStyles.Medium25;
                yield return TableStyles.Medium26;
                yield return TableStyles.Medium27;
                yield return TableStyles.Medium28;
                // Dark1 through Dark11 close the list, 11 entries at indexes 49 through 59.
                yield return TableStyles.Dark1;
                yield return TableStyles.Dark2;
                yield return TableStyles.Dark3;
                yield return TableStyles.Dark4;
                yield return TableStyles.Dark5;
                yield return TableStyles.Dark6;
                yield return TableStyles.Dark7;
                yield return TableStyles.Dark8;
                yield return TableStyles.Dark9;
                yield return TableStyles.Dark10;
                yield return TableStyles.Dark11;
            }
        }
    }
}
