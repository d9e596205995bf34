using System.Windows;
using System.Windows.Controls;

namespace AlroRia.UI
{
    /// <summary>
    /// Templates for dialogs shown as popups when the application is browser hosted.
    /// </summary>
    internal partial class PopupServiceResources : ResourceDictionary
    {
        public PopupServiceResources()
        {
            InitializeComponent();
        }

        private static readonly PopupServiceResources Singleton = new PopupServiceResources();

        public static ControlTemplate PopupContentControl { get { return (ControlTemplate)Singleton["PopupContentControl"]; } }
    }
}
