/*
 * Dialog body for managing a workbook's table defined names, with the Worksheet as its data
 * context and a list named lv as the selection. New builds a name from the current selection and
 * adds it to the workbook only when the nested dialog confirms. Edit opens the same dialog on the
 * selected name, and Delete removes the selected name from the workbook's collection.
 */
using System.Windows;
using System.Windows.Controls;
using AlroRia.Spreadsheet.Expressions;
using AlroRia.Spreadsheet.UI.Internals.Resources;
using AlroRia.UI;

namespace AlroRia.Spreadsheet.UI
{
   /// <summary>
   /// Interaction logic for TableNameManagerControl.xaml
   /// </summary>
   public partial class TableNameManagerControl : UserControl
   {
      public TableNameManagerControl()
      {
         this.Resources.MergedDictionaries.Add(new DialogResources());
         InitializeComponent();
      }

      private void OnNew(object sender, object args)
      {
         var wb = (Worksheet) this.DataContext;
         var newName = new TableDefinedName(wb.Workbook);
         // New names start out referring to the worksheet's current selection range.
         newName.Expression = new RangeReferenceExpression(wb.Selection.ToReference(), wb);

         var nameControl = new NewDefinedNameControl();
         // This control is hidden while the nested dialog is open. It is shown again both in the
         // confirm callback and after ShowDialog returns, so a cancelled dialog also restores it.
         this.Visibility = Visibility.Hidden;

         nameControl.DataContext = newName;
         WindowServices.ShowDialog(nameControl, UIStringTable.NewName, sender as UIElement,
            o =>
               {
                  wb.Workbook.TableDefinedNames.Add(newName);
                  this.Visibility = Visibility.Visible;
               },
            o => false);
         this.Visibility = Visibility.Visible;
      }

      private void OnEdit(object sender, RoutedEventArgs e)
      {
         var name = (DefinedName) lv.SelectedItem;

         var nameControl = new NewDefinedNameControl();

         nameControl.DataContext = name;
         WindowServices.ShowDialog(nameControl, UIStringTable.NewName, sender as UIElement,
            o => { },
            o => false);
      }

      private void OnDelete(object sender, RoutedEventArgs e)
      {
         Worksheet wb = (Worksheet) this.DataContext;
         // The cast assumes the selected item is a TableDefinedName, since only that type is
         // removed from TableDefinedNames.
         var name = (TableDefinedName) lv.SelectedItem;
         wb.Workbook.TableDefinedNames.Remove(name);
      }
   }
}
