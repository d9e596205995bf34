using System.Linq; 
using System.Windows; 
using AlroRia.UI;

namespace AlroRia.Spreadsheet.UI
{
    public class Styling
    {
        /// <summary>
        /// Each getter reads the shared DialogResources instance. A missing key gives null, and the
        /// cast passes that null through.
        /// </summary>
        public static Style DialogWindowStyle
        {
            get { return (Style)DialogResources._instance["dialogWindow"]; } 
        }

        public static Style PopupDialogStyle
        {
            get { return (Style)DialogResources._instance["popupDialogWindow"]; }
        }

        /// <summary>
        /// Returns the border style for a popup panel that grows from any direction. 
        /// </summary>
        internal static Style PopupBorderStyle
        {
            get { return (Style)DialogResources._instance["popupBorderStyle"]; }
        }
    }
}
