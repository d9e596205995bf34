/*
 * Sends typing and text-editing keys for a cell text box to its Source. It registers Delete,
 * Backspace, F4 and Shift+Space commands and a class-wide handler for text input. Each handler
 * forwards the action and marks the event handled. The query-status handlers always enable the
 * commands.
 */
namespace AlroRia.Spreadsheet.UI.Internals
{
    using System;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Input;

    internal static class CellTextEditorTyping
    {
        internal static void RegisterClassHandlers(Type controlType)
        {
            CanExecuteRoutedEventHandler queryStatus = onQueryStatus;
            CommandHelpers.RegisterCommandHandler(controlType, EditingCommands.Delete, onDelete, queryStatus, Key.Delete);
            CommandHelpers.RegisterCommandHandler(controlType, EditingCommands.Backspace, onBackspace, queryStatus, Key.Back);
            // F4 runs ToggleEditionMode, but the handler calls the source's lock-reference toggle.
            CommandHelpers.RegisterCommandHandler(
                controlType,
                SpreadsheetEditingCommands.ToggleEditionMode,
                onToggleLockReference,
                queryStatus,
                Key.F4);

            // Typed characters arrive through the text-composition event rather than a command,
            // and each composed string goes to the source in one call.
            EventManager.RegisterClassHandler(controlType, TextCompositionManager.TextInputEvent, new TextCompositionEventHandler(onTextInput));
            // Shift+Space is bound to SelectRow on this control, but the handler types a space.
            // Inside the editor the gesture enters text instead of selecting a row.
            CommandHelpers.RegisterCommandHandler(controlType, SpreadsheetCommands.SelectRow, OnSelectRow, (o, args) =>
            {
                args.CanExecute = true;
                args.Handled = true;
            }, Key.Space, ModifierKeys.Shift);
        }

        private static void OnSelectRow(object sender, ExecutedRoutedEventArgs e)
        {
            var cellTxt = (CellTextBox) sender;
            cellTxt.Source.OnTextInput(" ");
            e.Handled = true;
        }


        private static void onTextInput(object sender, TextCompositionEventArgs e)
        {
            var tb = (CellTextBox)sender;
            tb.Source.OnTextInput(e.Text);
            e.Handled = true;
        }

        private static void onBackspace(object sender, ExecutedRoutedEventArgs e)
        {
            var tb = (CellTextBox)sender;
            tb.Source.OnBackspace();
            e.Handled = true;
        }

        private static void onToggleLockReference(object sender, ExecutedRoutedEventArgs e)
        {
            var tb = (CellTextBox)sender;
            tb.Source.OnToggleLockReference();
            e.Handled = true;
        }

        private static void onDelete(object sender, ExecutedRoutedEventArgs e)
        {
            var tb = (CellTextBox)sender;
            tb.Source.OnDelete();
            e.Handled = true;
        }

        private static void onQueryStatus(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }
    }
}
