/*
 * A WPF user control that reports a dialog outcome by raising its own OK or Cancel event when the
 * matching button is clicked. Each click handler acts only when the sender is a Button, moves
 * keyboard focus to it, and then raises the event with this control as the sender.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using AlroRia.UI.Interfaces;
using AlroRia.UI;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    ///     Interaction logic for TableDefinedNameControl.xaml
    /// </summary>
    public partial class TableDefinedNameControl : UserControl, IDialogResultControl
    {
        public TableDefinedNameControl()
        {
            // The dialog resources are merged before InitializeComponent so the XAML can find them
            // while it loads.
            Resources.MergedDictionaries.Add(new DialogResources());
            InitializeComponent();
        }

        private void OnOkClicked(object sender, RoutedEventArgs e)
        {
            // Focusing the clicked button takes focus away from any field being edited before
            // listeners run.
            if (sender is Button)
            {
                ((Button) sender).Focus();

                // If nothing has subscribed, the click has no further effect.
                if (OnOkButtonClicked != null)
                    OnOkButtonClicked(this, new EventArgs());
            }
        }

        private void OnCancelClicked(object sender, RoutedEventArgs e)
        {
            if (sender is Button)
            {
                ((Button) sender).Focus();
                if (OnCancelButtonClicked != null) OnCancelButtonClicked(this, new EventArgs());
            }
        }

        public event EventHandler OnOkButtonClicked;

        public event EventHandler OnCancelButtonClicked;
    }
}
