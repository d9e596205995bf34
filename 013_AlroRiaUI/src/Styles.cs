using System.Windows;

namespace AlroRia.UI
{
    /// <summary>
    /// Styles read from the shared DialogResources instance.
    /// </summary>
    internal static class Styles
    {
        public static Style PopupDialogStyle
        {
            get { return (Style)DialogResources._instance["popupDialogWindow"]; }
        }
    }
}
