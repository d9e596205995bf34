using System;
using System.Windows;

namespace AlroRia.UI
{
    /// <summary>
    /// Window for WindowServices: as a dialog, FrontContent holds the content above OK and Cancel;
    /// shown modeless, the content replaces the whole window content.
    /// </summary>
    public partial class DialogWindow : Window
    {
        private Func<bool> _hasError;

        public DialogWindow()
        {
            InitializeComponent();
            Style = (Style)DialogResources._instance["dialogWindow"];
        }

        /// <summary>
        /// Shows or hides the OK and Cancel buttons.
        /// </summary>
        internal bool isDialog
        {
            get { return Buttons.Visibility == Visibility.Visible; }
            set { Buttons.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// OK closes the dialog only while hasError is false for the front content.
        /// </summary>
        internal void SetValidator<T>(Func<T, bool> hasError)
        {
            _hasError = () => hasError((T)FrontContent.Content);
        }

        /// <summary>
        /// Focusing the button first commits the editor's pending value, also when OK comes by Enter.
        /// </summary>
        private void OnOk(object sender, RoutedEventArgs e)
        {
            ((UIElement)sender).Focus();
            if (_hasError != null && _hasError())
                return;
            DialogResult = true;
        }
    }
}
