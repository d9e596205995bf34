/*
 * Adds formula commands to a grid element: inserting a function into the active cell, and
 * auto-summing the selection. EnableCommands registers the command bindings, and their can-execute
 * checks come from WorksheetHelper. InsertFunction finds the worksheet and asks for a function
 * through a dialog when none is given. InsertFunctionImp then writes the function into the cell.
 */
using System;
using System.Windows;
using System.Windows.Input;

using AlroRia.UI;
using AlroRia.Spreadsheet.Functions;
using AlroRia.Spreadsheet.UI.Dialogs;

namespace AlroRia.Spreadsheet.UI
{
	static class GridFormulaEditing
	{
		public static void EnableCommands(UIElement grid)
		{
			grid.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.InsertFunction, OnInsertFunction,       WorksheetHelper.OnHasActiveCell));
			grid.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.AutoSum,        OnAutoSum,              WorksheetHelper.OnHasSelection));
		}

		static void OnAutoSum(object sender, ExecutedRoutedEventArgs args)
		{ var Worksheet = GetWorksheet(sender);
		  // A non-string parameter, or none at all, falls back to "SUM".
		  var fname = args.Parameter as String ?? "SUM";
		  Worksheet.Selection.AutoSum(fname); }

		internal static void OnInsertFunction(object sender, ExecutedRoutedEventArgs args)
		{ InsertFunction(sender, args.Parameter as Function); 
		  args.Handled = true; }

		/// <summary>
		/// If f is null, a dialog lets the user choose the function to insert
		/// into the active cell.
		/// </summary>
		internal static void InsertFunction(object sender, Function f)
		{ var Worksheet = SpreadsheetElement.GetWorksheet(sender) ?? SpreadsheetElement.GetWorkbook((DependencyObject)sender).View.ActiveSheet as Worksheet;
		  // Neither the element's worksheet nor the workbook's active sheet was found, so nothing
		  // is inserted.
		  if (Worksheet == null)
			return;
		  if (f == null)
		  { var d = new InsertFunctionControl();
		    WindowServices.ShowDialog(d, SpreadsheetCommands.InsertFunction.Text, sender as UIElement,
		      (o)=>
		      { f = d.SelectedFunction;
		        // Insertion runs only inside the dialog callback, using the function selected
		        // there.
		        InsertFunctionImp(sender, Worksheet, f); },
		      o=>false); }

		  else InsertFunctionImp(sender, Worksheet, f); }  

		static void InsertFunctionImp(object sender, Worksheet worksheet, Function f)
		{ var vm = SpreadsheetElement.GetWorksheetViewModel((DependencyObject)sender);
		  var s = f.LocalizedName;
		  // With no formula, editing starts with "=SUM()" for SUM; otherwise "=A1+" becomes
		  // "=A1+SUM".
		  if (worksheet.ActiveCell.Formula == null)
			Internals.EditionElement.SetEditedCellFor(sender, new Internals.EditedCell(vm, worksheet.ActiveCell, "="+s+"()"));
		  else 
			worksheet.ActiveCell.Formula += s; }

		static Worksheet GetWorksheet(object sender)
		{ return WorksheetHelper.GetWorksheet(sender); }
	}
}
