using System;
using System.Windows;
using System.Windows.Input;

namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// Finds the worksheet a command was sent from and answers the command queries that depend
	/// only on it: always, with a selection, with an active cell, and what sheet protection allows.
	/// </summary>
	internal static class WorksheetHelper
	{
		public static Worksheet GetWorksheet(object sender)
		{
			return SpreadsheetElement.GetWorksheet(sender);
		}

		public static WorksheetViewModel GetWorksheetViewModel(object sender)
		{
			var d = sender as DependencyObject;
			return d == null ? null : SpreadsheetElement.GetWorksheetViewModel(d);
		}

		public static void OnAlways(object sender, CanExecuteRoutedEventArgs args)
		{
			args.CanExecute = true;
			args.Handled = true;
		}

		public static void OnHasSelection(object sender, CanExecuteRoutedEventArgs args)
		{
			args.CanExecute = SpreadsheetElement.GetSelection(sender) != null;
			args.Handled = true;
		}

		public static bool HasSelection(Worksheet worksheet)
		{
			return worksheet != null && worksheet.Selection != null;
		}

		public static void OnHasActiveCell(object sender, CanExecuteRoutedEventArgs args)
		{
			var worksheet = GetWorksheet(sender);
			args.CanExecute = worksheet != null && worksheet.ActiveCell != null;
			args.Handled = true;
		}

		/// <summary>
		/// True for a worksheet that is not protected, or whose protection allows what the
		/// selector picks.
		/// </summary>
		public static Func<Worksheet, bool> ProtectionFunction(Func<SheetProtection, bool> allowed)
		{
			return worksheet => worksheet != null && !worksheet.IsProtected(allowed);
		}

		public static Func<Worksheet, bool> IsAllowed(Func<SheetProtection, bool> allowed)
		{
			return ProtectionFunction(allowed);
		}

		/// <summary>
		/// Changes to cells are refused on a protected sheet.
		/// </summary>
		public static bool DefaultProtectionFunction(Worksheet worksheet)
		{
			return worksheet != null && !worksheet.IsProtected();
		}

		public static bool FormatCellProtectionFunction(Worksheet worksheet)
		{
			return ProtectionFunction(p => p.FormatCells)(worksheet);
		}
	}
}
