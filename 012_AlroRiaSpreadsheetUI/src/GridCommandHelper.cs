/*
 * Registers command bindings on a UI element and routes each command to an action on the worksheet
 * resolved from the event's sender. Every public Add...Binding overload goes through
 * addAnyCommandBinding. Its execute lambda calls one of the process helpers, which looks up the
 * worksheet, runs the action with the command parameter and marks the event handled. The
 * repeatable variants first store the command and its parameter as the last executed command on
 * the editor root, where it can be read back later. Can-execute logic comes either as a raw
 * handler or as a Worksheet predicate that the overload wraps; overloads without one default to
 * WorksheetHelper.OnHasSelection.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using AlroRia.UI;
using AlroRia.Spreadsheet.UI.Internals;
using System.Windows.Annotations;

namespace AlroRia.Spreadsheet.UI
{
    internal static class GridCommandHelper
    {
        #region OnExecutes

        /// <summary>
        /// The command is recorded before the action runs, so it is stored as last executed even if
        /// the action then throws. Handled is set only once the action returns.
        /// </summary>
        private static void processRepeatableCommand(Object sender, ExecutedRoutedEventArgs args, MultiAction<Worksheet, Object> action)
        {
            Worksheet worksheet = getWorksheet(sender);
            SetLastExecutedCommand(sender, args);
            action(worksheet, args.Parameter);
            args.Handled = true;
        }

        /// <summary>
        /// Same flow as the repeatable form, but nothing is recorded, so this command never becomes
        /// the last executed one.
        /// </summary>
        private static void processCommand(Object sender, ExecutedRoutedEventArgs args, MultiAction<Worksheet, Object> action)
        {
            Worksheet worksheet = getWorksheet(sender);
            action(worksheet, args.Parameter);
            args.Handled = true;
        }

        /// <summary>
        /// Passes the raw sender through as the first argument, for actions that need the element
        /// the binding sits on as well as the worksheet.
        /// </summary>
        private static void processCommand(Object sender, ExecutedRoutedEventArgs args, MultiAction<Object, Worksheet, Object> action)
        {
            Worksheet worksheet = getWorksheet(sender);
            action(sender, worksheet, args.Parameter);
            args.Handled = true;
        }

        private static void processCommand(Object sender, ExecutedRoutedEventArgs args, Action<Worksheet> action)
        {
            Worksheet worksheet = getWorksheet(sender);
            action(worksheet);
            args.Handled = true;
        }

        private static void processRepeatableCommand(Object sender, ExecutedRoutedEventArgs args, MultiAction<Object, Worksheet, Object> action)
        {
            Worksheet worksheet = getWorksheet(sender);
            SetLastExecutedCommand(sender, args);
            action(sender, worksheet, args.Parameter);
            args.Handled = true;
        }

        /// <summary>
        /// Wraps the routed command and its parameter in an ExecutedCommand. The cast to
        /// RoutedCommand holds for bindings made in this class, because each repeatable overload
        /// takes a RoutedCommand.
        /// </summary>
        static internal void SetLastExecutedCommand(object sender, ExecutedRoutedEventArgs args)
        {
            SetLastExecutedCommand(sender, new ExecutedCommand((RoutedCommand)args.Command, args.Parameter));
        }

        static internal void SetLastExecutedCommand(object sender, ExecutedCommand executedCommand)
        {
            // The sender must be a DependencyObject. The record is stored on the editor root above
            // it, not on the sender, so elements that resolve to the same root share one last
            // executed command.
            DependencyObject root = EditionElement.GetEditorRoot((DependencyObject)sender);
            EditionElement.SetLastExecutedCommand(root, executedCommand);
        }


        #endregion

        #region CommandBindings

        static Worksheet getWorksheet(Object sender)
        {
            return WorksheetHelper.GetWorksheet(sender);
        }

        /// <summary>
        /// Every binding is created here. In both handlers the sender is the element g that holds
        /// the binding, and getWorksheet resolves the worksheet from it.
        /// </summary>
        private static void addAnyCommandBinding(UIElement g, RoutedCommand command, ExecutedRoutedEventHandler execute, CanExecuteRoutedEventHandler canExecute)
        {
            g.CommandBindings.Add(new CommandBinding(command, execute, canExecute));
        }

        public static void AddRepeatableWorksheetCommandBinding(UIElement g, RoutedCommand command, MultiAction<Worksheet, Object> action, CanExecuteRoutedEventHandler canExecute)
        {
            addAnyCommandBinding(g, command, (sender, args) => processRepeatableCommand(sender, args, action), canExecute);
        }

        /// <summary>
        /// Runs the action with the worksheet only and ignores the command parameter; both wrapped
        /// handlers set Handled themselves.
        /// </summary>
        private static void AddWorksheetCommand(UIElement g, ICommand command,
            Action<Worksheet> onExecute, Func<Worksheet, Boolean> onCanExecute)
        {
            g.CommandBindings.Add(new CommandBinding(command,
                (sender, args) =>
                {
                    onExecute(getWorksheet(sender));
                    args.Handled = true;
                },
                (sender, args) =>
                {
                    args.CanExecute = onCanExecute(getWorksheet(sender));
                    args.Handled = true;
                }));
        }

        /// <summary>
        /// The execute handler is attached as given, so it must resolve the worksheet and set
        /// Handled on its own; only can-execute is wrapped.
        /// </summary>
        private static void AddWorksheetCommand(UIElement g, ICommand command,
            ExecutedRoutedEventHandler onExecute, Func<Worksheet, Boolean> onCanExecute)
        {
            g.CommandBindings.Add(new CommandBinding(command, onExecute,
                (sender, args) =>
                {
                    args.CanExecute = onCanExecute(getWorksheet(sender));
                    args.Handled = true;
                }));
        }

        /// <summary>
        /// Turns a Worksheet predicate into a can-execute handler: the predicate's result becomes
        /// CanExecute, and the query is marked handled so it stops routing.
        /// </summary>
        public static void AddRepeatableWorksheetCommandBinding(UIElement g, RoutedCommand command, MultiAction<Worksheet, Object> action, Func<Worksheet, Boolean> canExecute)
        {
                addAnyCommandBinding(g, command, (sender, args) => processRepeatableCommand(sender, args, action),
            (sender, args) =>
            {
                args.CanExecute = canExecute(getWorksheet(sender));
                args.Handled = true;
            });
        }

        public static void AddWorksheetCommandBinding(UIElement g, RoutedCommand command, MultiAction<Worksheet, Object> action, CanExecuteRoutedEventHandler canExecute)
        {
            addAnyCommandBinding(g, command, (sender, args) => processCommand(sender, args, action), canExecute);
        }
        public static void AddWorksheetCommandBinding(UIElement g, RoutedCommand command, MultiAction<Worksheet, Object> action, Func<Worksheet, Boolean> canExecute)
        {
            addAnyCommandBinding(g, command, (sender, args) => processCommand(sender, args, action), 
                    (sender, args) =>
                    {
                        args.CanExecute = canExecute(getWorksheet(sender));
                        args.Handled = true;
                    });
        }
        public static void AddWorksheetCommandBinding(UIElement g, RoutedCommand command, MultiAction<Object, Worksheet, Object> action, CanExecuteRoutedEventHandler canExecute)
        {
            addAnyCommandBinding(g, command, (sender, args) => processCommand(sender, args, action), canExecute);
        }
        public static void AddWorksheetCommandBinding(UIElement g, RoutedCommand command, MultiAction<Object, Worksheet, Object> action, Func<Worksheet, Boolean> canExecute)
        {
                addAnyCommandBinding(g, command, (sender, args) => processCommand(sender, args, action), 
                    (sender, args) =>
                    {
                        args.CanExecute = canExecute(getWorksheet(sender));
                        args.Handled = true;
                    });
        }
        /// <summary>
        /// For actions that need neither the sender nor the parameter; the parameter is dropped.
        /// </summary>
        public static void AddWorksheetCommandBinding(UIElement g, RoutedCommand command, Action<Worksheet> action, Func<Worksheet, Boolean> canExecute)
        {
                addAnyCommandBinding(g, command, (sender, args) => processCommand(sender, args, action), 
                    (sender, args) =>
                    {
                        args.CanExecute = canExecute(getWorksheet(sender));
                        args.Handled = true;
                    });
        }
        public static void AddRepeatableWorksheetCommandBinding(UIElement g, RoutedCommand command, MultiAction<Object, Worksheet, Object> action, CanExecuteRoutedEventHandler canExecute)
        {
            addAnyCommandBinding(g, command, (sender, args) => processRepeatableCommand(sender, args, action), canExecute);
        }

        public static void AddRepeatableWorksheetCommandBinding(UIElement g, RoutedCommand command, MultiAction<Object, Worksheet, Object> action, Func<Worksheet, Boolean> canExecute)
        {
                addAnyCommandBinding(g, command, (sender, args) => processRepeatableCommand(sender, args, action),
            (sender, args) =>
            {
                args.CanExecute = canExecute(getWorksheet(sender));
                args.Handled = true;
            });
        }

        /// <summary>
        /// Without an explicit check, the command is enabled according to
        /// WorksheetHelper.OnHasSelection, the same default the two-argument overload below uses.
        /// </summary>
        public static void AddRepeatableWorksheetCommandBinding(UIElement g, RoutedCommand command, MultiAction<Object, Worksheet, Object> action)
        {
            AddRepeatableWorksheetCommandBinding(g, command, action, new CanExecuteRoutedEventHandler((sender, args) => WorksheetHelper.OnHasSelection(sender, args)));
        }
        public static void AddRepeatableWorksheetCommandBinding(UIElement g, RoutedCommand command, MultiAction<Worksheet, Object> action)
        {
            AddRepeatableWorksheetCommandBinding(g, command, action, new CanExecuteRoutedEventHandler((sender, args) => WorksheetHelper.OnHasSelection(sender, args)));
        }

        #endregion CommandBindings

        /// <summary>
        /// Action shapes taking the worksheet and parameter, or the sender, worksheet and
        /// parameter, in that order.
        /// </summary>
        public delegate void MultiAction<T1, T2>(T1 t1, T2 t2);
        public delegate void MultiAction<T1, T2, T3>(T1 t1, T2 t2, T3 t3);
    }
}
