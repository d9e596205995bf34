/*
 * Dialog control for listing, creating, editing and deleting defined names in the workbook of the
 * Worksheet it is bound to. New and edit both open a NewDefinedNameControl through
 * WindowServices.ShowDialog, bound to a DefinedName. A new name is added to the workbook only in
 * the dialog's completion callback, while editing works on the existing name object directly. The
 * DataContext must be a Worksheet, and lv is the list of names.
 */
using System.Windows;
using AlroRia.UI;
using System.Windows.Controls;
using AlroRia.Spreadsheet.Expressions;
using AlroRia.Spreadsheet.UI.Internals.Resources;

namespace AlroRia.Spreadsheet.UI
{
    public partial class NameManagerControl : UserControl
    {
        public NameManagerControl()
        {
            // The dialog resources are merged before InitializeComponent, so the XAML can use them
            // while it loads.
            Resources.MergedDictionaries.Add(new DialogResources());
            InitializeComponent();
        }

        void OnNew(object sender, object args)
        {
            // The manager hides itself while the new-name dialog is open, and is shown again both
            // in the dialog callback and after ShowDialog returns.
            Visibility = Visibility.Hidden;
            Worksheet worksheet = (Worksheet)DataContext;
            DefinedName newName = new DefinedName(worksheet.Workbook);
            // The new name starts out referring to the worksheet's current selection.
            newName.Expression = new RangeReferenceExpression(worksheet.Selection.ToReference(), worksheet);

            NewDefinedNameControl nc = new NewDefinedNameControl();
            nc.DataContext = newName;

            WindowServices.ShowDialog(nc, UIStringTable.NewName, sender as UIElement, delegate {
                worksheet.Workbook.DefinedNames.Add(newName);
                Visibility = Visibility.Visible;
            }, o => false);

            Visibility = Visibility.Visible;
        }

        void OnEdit(object sender, RoutedEventArgs e)
        {
            DefinedName name = (DefinedName)lv.SelectedItem;

            NewDefinedNameControl nc = new NewDefinedNameControl();
            nc.DataContext = name;

            // The selected DefinedName itself is the dialog's DataContext, so nothing is added or
            // removed afterwards and the callback is empty.
            WindowServices.ShowDialog(nc, UIStringTable.NewName, sender as UIElement, delegate { }, o => false);
        }

        void OnDelete(object sender, RoutedEventArgs e)
        {
            Worksheet worksheet = (Worksheet)DataContext;
            DefinedName name = (DefinedName)lv.SelectedItem;

            // The selected name is removed from the collection of the workbook behind the bound
            // worksheet.
            worksheet.Workbook.DefinedNames.Remove(name);
        }
    }
}
