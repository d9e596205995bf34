/*
 * Binds commands that edit or remove the data validations overlapping the current selection, and
 * both are always enabled. Setting a validation opens a dialog over one validation. On
 * confirmation, it replaces every overlapping validation with the edited result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using AlroRia.UI;
using AlroRia.Spreadsheet.UI.Internals;
using AlroRia.Spreadsheet.UI.Internals.Resources;

namespace AlroRia.Spreadsheet.UI
{


    internal static class GridValidation
    {
        internal static void EnableCommands(UIElement grid)
        {
            grid.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.SetDataValidation, OnSetDataValidation, OnTrue));
            grid.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.ClearDataValidation, OnClearDataValidation, OnTrue));
        }

        private static void OnTrue(Object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private static void OnClearDataValidation(Object sender, ExecutedRoutedEventArgs e)
        {
            Worksheet ws = SpreadsheetElement.GetWorksheet(sender);
            // ToList gathers the matches first, so removing them does not change the collection
            // while it is being enumerated. Any overlap counts: a validation on A1:A10 is removed
            // when the selection is A5.
            foreach (DataValidation v in ws.DataValidations.Where(v => Range.Intersects(v.Range, ws.Selection)).ToList())
            {
                ws.DataValidations.Remove(v);
            }
            e.Handled = true;
        }

        private static void OnSetDataValidation(Object sender, ExecutedRoutedEventArgs e)
        {
            Worksheet ws = SpreadsheetElement.GetWorksheet(sender);
            List<DataValidation> validations = ws.DataValidations.Where(vv => Range.Intersects(vv.Range, ws.Selection)).ToList();
            DataValidation v;
            // With no overlap, a new validation on the selection is offered, with blanks allowed
            // and both messages shown. With one or more overlaps, the first overlapping validation
            // is the one edited.
            switch (validations.Count)
            {
                case 0:
                    v = new DataValidation { Range = ws.Selection, AllowBlank = true, ShowInputMessage = true, ShowErrorMessage = true };
                    break;
                case 1:
                    v = validations[0];
                    break;
                default:
                    v = validations[0];
                    break;
            };
            DataValidationViewModel vm = new DataValidationViewModel(v);
            // The sender must be a FrameworkElement; the cast throws otherwise.
            FrameworkElement fe = (FrameworkElement)sender;
            if (PropertyHelper.ShowPropertiesNonHostedFor(fe, UIStringTable.DataValidation, vm, new DataValidationResources()))
            {
                // The overlapping set is found again after the dialog. If two validations overlap,
                // both are removed, including their cells outside the selection, and only vm.Model
                // is added back.
                foreach (DataValidation vv in ws.DataValidations.Where(vv => Range.Intersects(vv.Range, ws.Selection)).ToList())
                {
                    ws.DataValidations.Remove(vv);
                }
                ws.DataValidations.Add(vm.Model);
            }
            e.Handled = true;
        }
    }
}
