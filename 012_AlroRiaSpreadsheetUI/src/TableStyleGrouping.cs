/*
 * Sorts table styles into Medium, Light, Dark or Other groups by the prefix of their name,
 * returning the group label from UIStringTable. Any item that is not a TableStyle fails the cast.
 */
using System; 

using System.ComponentModel; 
using AlroRia.Spreadsheet.UI.Internals.Resources;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Allows grouping of the <see cref="TableStyle"/> objects by their name. 
    /// </summary>
	internal class TableStyleGrouping:GroupDescription
	{
        public override object GroupNameFromItem(object item, int level, System.Globalization.CultureInfo culture)
        {
            TableStyle style = (TableStyle)item; 

            if (style.Name.StartsWith("TableStyleMedium"))
                return UIStringTable.Medium; 

            if (style.Name.StartsWith("TableStyleLight"))
                return UIStringTable.Light; 

            if (style.Name.StartsWith("TableStyleDark"))
                return UIStringTable.Dark; 

            return UIStringTable.Other; 
        }
    }
}
