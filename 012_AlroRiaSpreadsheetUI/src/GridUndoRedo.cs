/*
 * Binds Undo and Redo on the grid to its workbook, passing the command parameter as the unit to
 * undo or redo. Execution does nothing without a workbook or with undo disabled. CanExecute
 * follows CanUndo and CanRedo only and leaves the default false when there is no workbook.
 */
using System.Windows;
using System.Windows.Input;

namespace AlroRia.Spreadsheet.UI {
	internal static class GridUndoRedo {

		public static void EnableCommands(UIElement grid) {
			grid.CommandBindings.Add(new CommandBinding(ApplicationCommands.Undo, onUndo, onCanUndo));
			grid.CommandBindings.Add(new CommandBinding(ApplicationCommands.Redo, onRedo, onCanRedo));
		}

		private static void onUndo(object sender, ExecutedRoutedEventArgs args) {
			var workbook = getWorkbook(sender);
			if (workbook == null) return;
            if (!workbook.UndoEnabled)
                return;
			// A null parameter passes through as null, but a parameter that isn't an IUndoUnit
			// throws InvalidCastException here.
			var ur = (AlroRia.Core.IUndoUnit)args.Parameter;
			workbook.Undo(ur);
		}

		private static Workbook getWorkbook(object sender) {
			return SpreadsheetElement.GetWorkbook((DependencyObject)sender);
		}

		private static void onRedo(object sender, ExecutedRoutedEventArgs args) {
			var workbook = getWorkbook(sender);
			if (workbook == null || !workbook.UndoEnabled) return;
			var ur = (AlroRia.Core.IUndoUnit)args.Parameter;
			workbook.Redo(ur);
		}

		private static void onCanUndo(object sender, CanExecuteRoutedEventArgs args) {
			var workbook = getWorkbook(sender);
			if (workbook == null) return;
			args.CanExecute = workbook.CanUndo;
		}

		private static void onCanRedo(object sender, CanExecuteRoutedEventArgs args){
			var workbook = getWorkbook(sender);
			if (workbook == null) return;
			args.CanExecute = workbook.CanRedo;
		}

	}
}
