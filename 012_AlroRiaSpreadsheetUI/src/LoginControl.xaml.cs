/*
 * Login dialog body that binds its editors to a LoginViewModel and reports the outcome through the
 * IDialogResultControl events. On load it pushes the editors' text into the view model. OK runs
 * the login and raises OnOkButtonClicked only if that succeeds, while Cancel raises
 * OnCancelButtonClicked directly.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using AlroRia.Spreadsheet.UI.Properties;
using AlroRia.Spreadsheet.UI.ViewModels;
using AlroRia.UI;
using AlroRia.UI.Interfaces;


namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Interaction logic for LoginControl.xaml
    /// </summary>
    public partial class LoginControl : UserControl, IDialogResultControl
    {
        public LoginViewModel DefaultViewModel = new LoginViewModel();


        public LoginControl()
        {
            this.Resources.MergedDictionaries.Add(new DialogResources());
            this.InitializeComponent();

            // The public field is the data context, so replacing it after construction does not
            // rebind the editors.
            this.DataContext = DefaultViewModel;
            this.Loaded += LoginControl_Loaded;
        }


        private void LoginControl_Loaded(object sender, RoutedEventArgs e)
        {

            // Copies whatever the editors show at load into the bound view-model properties, so
            // DoLogin sees those values even if the user never edits them.
            UserTextBox.GetBindingExpression(DevExpress.Xpf.Editors.TextEditBase.TextProperty).UpdateSource();
            PasswordTextBox.GetBindingExpression(DevExpress.Xpf.Editors.TextEditBase.TextProperty).UpdateSource();
        }

        private void OnOkClicked(object sender, RoutedEventArgs e)
        {
            if(sender is Button)
            {
                (sender as Button).Focus();

                if (OnOkButtonClicked != null)
                {
                    // DoLogin runs only when a handler is attached. A failed login raises nothing
                    // and leaves the dialog open.
                    if(DefaultViewModel.DoLogin())
                        OnOkButtonClicked(this, new EventArgs());
                
                }
            }
        }


        private void OnCancelClicked(object sender, RoutedEventArgs e)
        {
            if (sender is Button)
            {
                (sender as Button).Focus();

                if (OnCancelButtonClicked != null)
                    OnCancelButtonClicked(this, new EventArgs());
            }
        }


        #region IDialogResultControl Members

        public event EventHandler OnOkButtonClicked;

        public event EventHandler OnCancelButtonClicked;

        #endregion
    }
}
