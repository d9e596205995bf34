/*
 * Wires the conditional-formatting commands to an element. Each Executed handler resolves the
 * Worksheet from the sender through WorksheetHelper, applies rules to the selection or clears
 * rules on the selection, the active cell's table or the whole sheet, and then marks the event
 * handled. Most commands are enabled by WorksheetHelper.OnHasSelection. Clearing table rules is
 * enabled only when the active cell is inside a table.
 */
namespace AlroRia.Spreadsheet.UI
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using AlroRia.Spreadsheet.UI.Internals.Resources;

    class GridConditionalFormatting
    {
        /// <summary>
        /// Each call adds a new set of bindings, so the element passed in becomes the target for
        /// these commands.
        /// </summary>
        internal static void EnableCommands(UIElement g)
        {
            g.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.ApplyRule, OnApplyRule, WorksheetHelper.OnHasSelection));
            g.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.ClearTableRules, OnClearTableRules, OnHasTable));
            g.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.ClearSelectionRules, OnClearSelectionRules, WorksheetHelper.OnHasSelection));
            g.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.ClearSheetRules, OnClearSheetRules, WorksheetHelper.OnHasSelection));
            g.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.CreateAndApplyRule, new ExecutedRoutedEventHandler(OnCreateAndApplyRule), WorksheetHelper.OnHasSelection));
        }

        /// <summary>
        /// Clones the rule given as the command parameter so that editing does not change the
        /// parameter instance. It starts the clone with Formula1 "0", and applies it to the
        /// selection only if the properties dialog returns true.
        /// </summary>
        private static void OnCreateAndApplyRule(object sender, ExecutedRoutedEventArgs e)
        {
            StandardConditionalFormattingRule rule = (StandardConditionalFormattingRule)e.Parameter;
            rule = rule.Clone();

            rule.Formula1 = "0";

            if (PropertyHelper.ShowPropertiesNonHostedFor(sender as FrameworkElement,
                        UIStringTable.NewFormattingRule, rule, new FormattingRulePropertiesResources()))
            {
                Worksheet worksheet = GetWorksheet(sender);
                Range range = worksheet.Selection;
                worksheet.ApplyFormattingRule(rule, range);
            }

            // The event is marked handled even when the dialog was cancelled.
            e.Handled = true;
        }

        /// <summary>
        /// Enables the table-clearing command only while the active cell belongs to a table.
        /// </summary>
        private static void OnHasTable(object sender, CanExecuteRoutedEventArgs e)
        {
            Worksheet worksheet = GetWorksheet(sender);
            e.CanExecute = (worksheet.ActiveCell.Table != null);
            e.Handled = true;
        }

        private static void OnClearSheetRules(object sender, ExecutedRoutedEventArgs e)
        {
            Worksheet worksheet = GetWorksheet(sender);
            // Called without a range, which clears rules for the sheet.
            worksheet.ClearRules();

            e.Handled = true;
        }

        private static void OnClearTableRules(object sender, ExecutedRoutedEventArgs e)
        {
            Worksheet worksheet = GetWorksheet(sender);
            // Depends on OnHasTable having enabled the command, because Table is dereferenced
            // without a null check.
            worksheet.ClearRules(worksheet.ActiveCell.Table.Range);

            e.Handled = true;
        }

        private static void OnClearSelectionRules(object sender, ExecutedRoutedEventArgs e)
        {
            Worksheet worksheet = GetWorksheet(sender);
            worksheet.ClearRules(worksheet.Selection);

            e.Handled = true;
        }

        private static void OnApplyRule(object sender, ExecutedRoutedEventArgs e)
        {
            Worksheet worksheet = GetWorksheet(sender);
            Range range = worksheet.Selection;

            // The command parameter must be a ConditionalFormattingRule, or the cast throws.
            worksheet.ApplyFormattingRule((ConditionalFormattingRule)e.Parameter, range);

            e.Handled = true;
        }

        private static Worksheet GetWorksheet(object sender)
        {
            return WorksheetHelper.GetWorksheet(sender);
        }
    }
}
