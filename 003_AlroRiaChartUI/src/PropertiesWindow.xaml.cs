using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AlroRia.Chart;
using AlroRia.Drawing;
using AlroRia.UI.Internals;
using System.Windows.Media.Animation;

namespace AlroRia.Chart.UI
{
    /// <summary>
    /// Interaction logic for PropertiesWindow.xaml
    /// </summary>
    public partial class PropertiesWindow : Window
    {
        #region Construction
        public PropertiesWindow()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The button and the close command both simply close the window.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Focusing the button first commits the editor's pending value, also when Escape closes.
            ((UIElement)sender).Focus();
            Close();
        }

        /// <summary>
        /// Runs when the close command executes, which closes this window.
        /// </summary>
        private void OnClose(object sender, ExecutedRoutedEventArgs e)
        {
            Close();
        }
        #endregion
    }
}
