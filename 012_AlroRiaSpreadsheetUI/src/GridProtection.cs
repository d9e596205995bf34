/*
 * Binds protect and unprotect commands for the worksheet and its workbook. The can-execute checks
 * make each pair mutually exclusive: protect is enabled only while Protection is null, and
 * unprotect only while it is set. Protecting opens a dialog over a protection view model and
 * applies it only when the dialog returns true. Unprotecting clears Protection directly when no
 * password hash is stored. Otherwise it asks for the password through the same dialog and
 * unprotects only if the view model accepts it.
 */
using System;
using System.Windows;
using System.Windows.Input;
using AlroRia.UI;
using AlroRia.Spreadsheet.UI.Internals;
using AlroRia.Spreadsheet.UI.Internals.Resources;

namespace AlroRia.Spreadsheet.UI
{
    internal static class GridProtection
    {
        #region Commands

        internal static void EnableCommands(UIElement grid)
        {
            grid.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.ProtectSheet, OnProtectWorksheet, OnHasNoProtection));
            grid.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.UnprotectSheet, OnUnprotectWorksheet, OnHasProtection));

            grid.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.ProtectWorkbook, OnProtectWorkbook, OnHasNoWorkbookProtection));
            grid.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.UnprotectWorkbook, OnUnprotectWorkbook, OnHasWorkbookProtection));
        }

        private static void OnUnprotectWorkbook(Object sender, ExecutedRoutedEventArgs e)
        {
            Workbook workbook = SpreadsheetElement.GetWorkbook((DependencyObject)sender);
            // Reads Protection without a null check, relying on OnHasWorkbookProtection to enable
            // the command only while it is set. A null or empty hash means there is no password,
            // so protection is dropped without a dialog.
            if (String.IsNullOrEmpty(workbook.Protection.PasswordHash))
                workbook.Protection = null;
            else
            {
                WorkbookProtectionViewModel vm = new WorkbookProtectionViewModel(workbook);
                // The returned flag is the dialog's outcome; false leaves the workbook untouched.
                Boolean b = PropertyHelper.ShowPropertiesNonHostedFor(
                    sender as FrameworkElement, UIStringTable.ProtectStructureAndWindows, vm, new WorkbookProtectionResources());
                // The password is checked only after the dialog closes. A wrong one shows a
                // message, and Unprotect is not called, so protection stays.
                if (b) { if (!vm.CanUnprotect) MessageBox.Show(UIStringTable.InvalidPassword, "Spreadsheet"); else vm.Unprotect(); }
            }
            e.Handled = true;
        }

        private static void OnHasWorkbookProtection(Object sender, CanExecuteRoutedEventArgs e)
        {
            // The sender is cast to DependencyObject, and a null workbook disables the
            // command.
            Workbook workbook = SpreadsheetElement.GetWorkbook((DependencyObject)sender);
            e.CanExecute = workbook != null && workbook.Protection != null;
            e.Handled = true;
        }

        private static void OnHasNoWorkbookProtection(Object sender, CanExecuteRoutedEventArgs e)
        {
            Workbook workbook = SpreadsheetElement.GetWorkbook((DependencyObject)sender);
            // The mirror of the check above, so protect and unprotect are never enabled together.
            e.CanExecute = workbook != null && workbook.Protection == null;
            e.Handled = true;
        }

        private static void OnProtectWorkbook(Object sender, ExecutedRoutedEventArgs e)
        {
            Workbook workbook = SpreadsheetElement.GetWorkbook((DependencyObject)sender);
            WorkbookProtectionViewModel vm = new WorkbookProtectionViewModel(workbook);
            // Protection is applied only on confirmation; cancelling discards the view model with
            // nothing changed.
            Boolean b = PropertyHelper.ShowPropertiesNonHostedFor(
                sender as FrameworkElement, UIStringTable.ProtectStructureAndWindows, vm, new WorkbookProtectionResources());
            if (b)
            {
                vm.Protect();
            }
            e.Handled = true;
        }

        private static void OnProtectWorksheet(Object sender, ExecutedRoutedEventArgs e)
        {
            // Unlike the workbook handlers, this passes the sender to GetWorksheet without casting
            // it first.
            Worksheet worksheet = SpreadsheetElement.GetWorksheet(sender);
            WorksheetProtectionViewModel vm = new WorksheetProtectionViewModel(worksheet);
            Boolean b = PropertyHelper.ShowPropertiesNonHostedFor(
                sender as FrameworkElement, UIStringTable.ProtectSheet, vm, new WorksheetProtectionResources());
            if (b)
            {
                vm.Protect();
            }
            e.Handled = true;
        }

        /// <summary>
        /// Like the workbook checks, these handle a null worksheet by disabling the command
        /// instead of throwing.
        /// </summary>
        private static void OnHasNoProtection(Object sender, CanExecuteRoutedEventArgs e)
        {
            Worksheet worksheet = SpreadsheetElement.GetWorksheet(sender);
            e.CanExecute = worksheet != null && worksheet.Protection == null;
            e.Handled = true;
        }

        private static void OnHasProtection(Object sender, CanExecuteRoutedEventArgs e)
        {
            Worksheet worksheet = SpreadsheetElement.GetWorksheet(sender);
            e.CanExecute = worksheet != null && worksheet.Protection != null;
            e.Handled = true;
        }

        private static void OnUnprotectWorksheet(Object sender, ExecutedRoutedEventArgs e)
        {
            Worksheet worksheet = SpreadsheetElement.GetWorksheet(sender);
            // Same rule as for the workbook: with no stored hash there is no password to ask for,
            // so protection is removed at once.
            if (String.IsNullOrEmpty(worksheet.Protection.PasswordHash))
                worksheet.Protection = null;
            else
            {
                WorksheetProtectionViewModel vm = new WorksheetProtectionViewModel(worksheet);
                Boolean b = PropertyHelper.ShowPropertiesNonHostedFor(
                    sender as FrameworkElement, UIStringTable.ProtectSheet, vm, new WorksheetProtectionResources());
                // A wrong password leaves the sheet protected and only shows the message.
                if (b) { if (!vm.CanUnprotect) MessageBox.Show(UIStringTable.InvalidPassword, "Spreadsheet"); else vm.Unprotect(); }
            }
            e.Handled = true;
        }
        #endregion
    }
}
