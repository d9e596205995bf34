/*
 * Code-behind for a dialog body that edits a RegisterViewModel and reports OK or Cancel to its
 * host through two events.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using AlroRia.Spreadsheet.UI.ViewModels;
using AlroRia.UI;
using AlroRia.UI.Interfaces;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Interaction logic for RegisterControl.xaml
    /// </summary>
    public partial class RegisterControl : IDialogResultControl
    {

        public RegisterControl()
        {
            // Merged before InitializeComponent so the dialog resources can be found while the
            // XAML loads.
            Resources.MergedDictionaries.Add(new DialogResources());
            InitializeComponent();
            DataContext = DefaultViewModel;
        }

        public event EventHandler OnOkButtonClicked;
        public event EventHandler OnCancelButtonClicked;

        public RegisterViewModel DefaultViewModel = new RegisterViewModel();

        void OnOkClicked(object sender, RoutedEventArgs e)
        {
            if (sender is Button)
            {
                (sender as Button).Focus();
                if (OnOkButtonClicked != null)
                {
                    // Register runs only when a host listens, and OK is reported only when it
                    // returns true.
                    if (DefaultViewModel.Register())
                    {
                        OnOkButtonClicked(this, new EventArgs());
                    }
                }
            }
        }

        void OnCancelClicked(object sender, RoutedEventArgs e)
        {
            if (sender is Button)
            {
                (sender as Button).Focus();
                if (OnCancelButtonClicked != null)
                    OnCancelButtonClicked(this, new EventArgs());
            }
        }
    }
}
