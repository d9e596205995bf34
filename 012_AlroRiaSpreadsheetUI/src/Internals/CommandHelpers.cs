using System;
using System.Windows.Input;

namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// Registers a command binding and its key gesture for every instance of a control class.
	/// </summary>
	internal static class CommandHelpers
	{
		internal static void RegisterCommandHandler(Type controlType, RoutedCommand command, ExecutedRoutedEventHandler executed, CanExecuteRoutedEventHandler canExecute, Key key, ModifierKeys modifiers = ModifierKeys.None)
		{
			CommandManager.RegisterClassCommandBinding(controlType, new CommandBinding(command, executed, canExecute));
			CommandManager.RegisterClassInputBinding(controlType, new InputBinding(command, new KeyGesture(key, modifiers)));
		}
	}
}
