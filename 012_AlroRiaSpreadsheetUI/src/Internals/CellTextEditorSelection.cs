/*
 * Gives a cell text box its keyboard caret movement and selection by registering class-level
 * command handlers and key bindings on the given control type. Every execute handler casts the
 * sender to CellTextBox and computes a target index from the box or its Source. It then calls
 * Source.Move, which collapses the selection onto that index, or Source.Select, which moves only
 * the free end. The handler then marks the command handled. Both query-status handlers always
 * report the command as executable, so these keys stay active whenever the control has them.
 */
namespace AlroRia.Spreadsheet.UI.Internals
{
    using System;
    using System.Windows.Documents;
    using System.Windows.Input;

    internal static class CellTextEditorSelection
    {
        internal static void RegisterClassHandlers(Type controlType)
        {
            CanExecuteRoutedEventHandler queryStatusCaretNavigation = onQueryStatusCaretNavigation;
            CanExecuteRoutedEventHandler queryStatusKeyboardSelection = onQueryStatusKeyboardSelection;

            // caret navigation and editing commands
            CommandHelpers.RegisterCommandHandler(controlType, EditingCommands.MoveRightByCharacter, onMoveRightByCharacter, queryStatusCaretNavigation, Key.Right);
            CommandHelpers.RegisterCommandHandler(controlType, EditingCommands.MoveLeftByCharacter, onMoveLeftByCharacter, queryStatusCaretNavigation, Key.Left);

            // Down and Up both go to a handler that does nothing but mark the command handled, so
            // vertical caret movement is swallowed inside the cell.
            CommandHelpers.RegisterCommandHandler(controlType, EditingCommands.MoveDownByLine, onMoveUpDown, queryStatusCaretNavigation, Key.Down);

            CommandHelpers.RegisterCommandHandler(controlType, EditingCommands.MoveUpByLine, onMoveUpDown, queryStatusCaretNavigation, Key.Up);

            CommandHelpers.RegisterCommandHandler(controlType, EditingCommands.MoveToLineStart, onMoveToLineStart, queryStatusCaretNavigation, Key.Home);
            CommandHelpers.RegisterCommandHandler(controlType, EditingCommands.MoveToLineEnd, onMoveToLineEnd, queryStatusCaretNavigation, Key.End);
            CommandHelpers.RegisterCommandHandler(controlType, EditingCommands.SelectToLineStart, onSelectToLineStart, queryStatusCaretNavigation, Key.Home, ModifierKeys.Shift);
            // Ctrl+Left and Ctrl+Right are bound straight to the select-to-line commands, so they
            // extend the selection to the line start or end rather than moving by word.
            CommandManager.RegisterClassInputBinding(controlType, new InputBinding(EditingCommands.SelectToLineStart, new KeyGesture(Key.Left, ModifierKeys.Control)));
            CommandManager.RegisterClassInputBinding(controlType, new InputBinding(EditingCommands.SelectToLineEnd, new KeyGesture(Key.Right, ModifierKeys.Control)));
            CommandHelpers.RegisterCommandHandler(controlType, EditingCommands.SelectToLineEnd, onSelectToLineEnd, queryStatusCaretNavigation, Key.End, ModifierKeys.Shift);

            // keyboard selection commands
            CommandHelpers.RegisterCommandHandler(controlType, EditingCommands.SelectLeftByCharacter, onSelectLeftByCharacter, queryStatusKeyboardSelection, Key.Left, ModifierKeys.Shift);
            CommandHelpers.RegisterCommandHandler(controlType, EditingCommands.SelectRightByCharacter, onSelectRightByCharacter, queryStatusKeyboardSelection, Key.Right, ModifierKeys.Shift);
        }

        /// <summary>
        /// Handling without acting keeps line-up and line-down from being processed further by
        /// ordinary handlers while leaving the text and selection unchanged.
        /// </summary>
        private static void onMoveUpDown(object sender, ExecutedRoutedEventArgs e)
        {
            e.Handled = true;
        }

        private static void onSelectToLineStart(object sender, ExecutedRoutedEventArgs e)
        {
            select(sender, e, tb => tb.GetLineStart(tb.Source.SelectionIndex));
        }

        private static void onSelectToLineEnd(object sender, ExecutedRoutedEventArgs e)
        {
            select(sender, e, tb => tb.GetLineEnd(tb.Source.SelectionIndex));
        }

        private static void onMoveToLineStart(object sender, ExecutedRoutedEventArgs e)
        {
            move(sender, e, tb => tb.GetLineStart(tb.Source.SelectionIndex));
        }

        private static void onMoveToLineEnd(object sender, ExecutedRoutedEventArgs e)
        {
            move(sender, e, tb => tb.GetLineEnd(tb.Source.SelectionIndex));
        }

        /// <summary>
        /// The two move overloads and the two select overloads differ only in whether the index
        /// lambda receives the text box or its Source. Line start and end need the box's
        /// GetLineStart and GetLineEnd.
        /// </summary>
        private static void move(object sender, ExecutedRoutedEventArgs e, Func<CellTextBox, int> fn)
        {
            var tb = (CellTextBox)sender;
            tb.Source.Move(fn(tb));
            e.Handled = true;
        }

        private static void move(object sender, ExecutedRoutedEventArgs e, Func<CellTextSource, int> fn)
        {
            var tb = (CellTextBox)sender;
            tb.Source.Move(fn(tb.Source));
            e.Handled = true;
        }

        private static void select(object sender, ExecutedRoutedEventArgs e, Func<CellTextSource, int> fn)
        {
            var tb = (CellTextBox)sender;
            tb.Source.Select(fn(tb.Source));
            e.Handled = true;
        }

        private static void select(object sender, ExecutedRoutedEventArgs e, Func<CellTextBox, int> fn)
        {
            var tb = (CellTextBox)sender;
            tb.Source.Select(fn(tb));
            e.Handled = true;
        }

        private static void onSelectLeftByCharacter(object sender, ExecutedRoutedEventArgs e)
        {
            // Extends from OtherIndex, the free end of the selection; with OtherIndex 3 the new
            // end is 2, and Select clamps it to zero at the start of the text.
            select(sender, e, ss => ss.OtherIndex - 1);
        }

        private static void onSelectRightByCharacter(object sender, ExecutedRoutedEventArgs e)
        {
            select(sender, e, ss => ss.OtherIndex + 1);
        }

        private static void onQueryStatusKeyboardSelection(
            object sender, CanExecuteRoutedEventArgs e)
        {
            // Always executable, so Shift+Left and Shift+Right are never disabled by the command
            // system.
            e.CanExecute = true;
            e.Handled = true;
        }

        private static void onMoveLeftByCharacter(object sender, ExecutedRoutedEventArgs e)
        {
            // Collapses to one before the lower end. A selection spanning 2 to 5 becomes a caret
            // at 1, and Move clamps -1 to 0.
            move(sender, e, ss => ss.MinIndex - 1);
        }

        private static void onQueryStatusCaretNavigation(
            object sender,
            CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        private static void onMoveRightByCharacter(object sender, ExecutedRoutedEventArgs e)
        {
            // Collapses to one past the upper end: a selection spanning 2 to 5 becomes a caret at
            // 6, clamped by Move to the text length.
            move(sender, e, ss => ss.MaxIndex + 1);
        }
    }
}
