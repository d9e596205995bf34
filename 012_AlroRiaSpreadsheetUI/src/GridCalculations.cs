/*
 * Adds worksheet and workbook recalculation commands to a UI element, plus a command that sets the
 * workbook's calculation mode. All three can execute only when WorksheetHelper.OnHasSelection
 * allows it. Each handler finds the worksheet from the event sender.
 */
namespace AlroRia.Spreadsheet.UI
{
	using System.Windows;
	using System.Windows.Input;

	internal static class GridCalculations
	{
		internal static void EnableCommands(UIElement g)
			{
			g.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.CalculateWorksheet, OnCalculateWorksheet, WorksheetHelper.OnHasSelection));
			// Shift+F9 recalculates only the current worksheet, while plain F9 is bound further
			// down to the whole workbook.
			g.InputBindings.Add(new InputBinding(SpreadsheetCommands.CalculateWorksheet, new KeyGesture(Key.F9, ModifierKeys.Shift)));
			g.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.CalculateWorkbook, OnCalculateWorkbook, WorksheetHelper.OnHasSelection));
			// No key gesture is added for this command, so it runs only when invoked with a
			// parameter.
			g.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.SetCalculationMode, OnSetCalculationMode, WorksheetHelper.OnHasSelection));
			g.InputBindings.Add(new InputBinding(SpreadsheetCommands.CalculateWorkbook, new KeyGesture(Key.F9)));
			}

		private static void OnCalculateWorksheet(object sender, ExecutedRoutedEventArgs args)
			{
			SpreadsheetElement.GetWorksheet(sender).Calculate();
			}

		private static void OnCalculateWorkbook(object sender, ExecutedRoutedEventArgs args)
			{
			SpreadsheetElement.GetWorksheet(sender).Workbook.Calculate();
			}

		private static void OnSetCalculationMode(object sender, ExecutedRoutedEventArgs args)
			{
			// The parameter is unboxed directly. A null parameter throws NullReferenceException,
			// and a value that is not a CalculationMode throws InvalidCastException.
			SpreadsheetElement.GetWorksheet(sender).Workbook.CalculationProperties.CalculationMode = (CalculationMode) args.Parameter;
			}
	}
}
