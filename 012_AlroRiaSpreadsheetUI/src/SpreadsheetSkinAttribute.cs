using System; 


using AlroRia.Drawing; 
using System.Windows; 

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Sets the skin for a class that has derived resources. 
    /// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class SpreadsheetSkinAttribute:Attribute
    {
        /// <summary>
        /// Takes no arguments; the attribute only marks a class, and at most once per class.
        /// </summary>
        public SpreadsheetSkinAttribute()
        {
        }

    }

}
