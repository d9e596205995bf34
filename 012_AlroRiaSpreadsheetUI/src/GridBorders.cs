/*
 * Binds the border-formatting commands to a UI element and applies each one to the active
 * worksheet's selection. All eight bindings go through
 * GridCommandHelper.AddWorksheetCommandBinding with WorksheetHelper.DefaultProtectionFunction, so
 * each handler receives a worksheet and the command parameter. Most handlers pass through
 * OnSetSomeBorder, which turns the parameter into a style with GetBorderStyle. The top-and-bottom
 * handler instead makes two fixed Medium edits inside one undo scope.
 */
namespace AlroRia.Spreadsheet.UI
{
	using System.Windows;
	using System.Windows.Input;
    using AlroRia.Spreadsheet.UI.Internals.Resources;

    internal class GridBorders
	{
	    /// <summary>
	    /// Read once from the localized string table and used as the name of the undo scope in
	    /// OnSetTopAndBottomBorders.
	    /// </summary>
	    private static readonly string BorderUnitName = UIStringTable.Borders;

	    internal static void EnableCommands(UIElement g)
			{
			AddBorderCommandBinding(g, BorderCommands.ClearBorders, OnClearBorder);
			AddBorderCommandBinding(g, BorderCommands.SetLeftBorder, OnSetLeftBorder);
			AddBorderCommandBinding(g, BorderCommands.SetRightBorder, OnSetRightBorder);
			AddBorderCommandBinding(g, BorderCommands.SetTopBorder, OnSetTopBorder);
			AddBorderCommandBinding(g, BorderCommands.SetBottomBorder, OnSetBottomBorder);
			AddBorderCommandBinding(g, BorderCommands.SetAllBorders, OnSetAllBorders);
			AddBorderCommandBinding(g, BorderCommands.SetOutsideBorders, OnSetOutsideBorders);
			AddBorderCommandBinding(g, BorderCommands.SetTopAndBottomBorders, OnSetTopAndBottomBorders);
			}

		/// <summary>
		/// Every command is registered with the same protection function, so changing it here
		/// changes it for all border commands at once.
		/// </summary>
		private static void AddBorderCommandBinding(UIElement g, RoutedCommand command, GridCommandHelper.MultiAction<Worksheet, object> action)
			{
			GridCommandHelper.AddWorksheetCommandBinding(g, command, action, WorksheetHelper.DefaultProtectionFunction);
			}

		private static void OnClearBorder(Worksheet worksheet, object parameter)
			{
			worksheet.Selection.ClearBorders();
			}
		private static Worksheet GetWorksheet(object sender)
		{
			return WorksheetHelper.GetWorksheet(sender);
		}

		private static void OnSetLeftBorder(Worksheet worksheet, object parameter)
			{
			OnSetSomeBorder(worksheet, parameter, BorderType.Left);
			}

            private static void OnSetTopAndBottomBorders(Worksheet worksheet, object parameter)
            {
                    // Both SetBorder calls run inside one scope, which is disposed only after the
                    // bottom edge is set.
                    using (worksheet.CreateUndoScope(BorderUnitName))
                    {
                            // The style is fixed at Medium, and the command parameter is ignored
                            // here, unlike the other setters.
                            worksheet.Selection.SetBorder(Border.Create(BorderStyle.Medium), BorderType.Top);
                            worksheet.Selection.SetBorder(Border.Create(BorderStyle.Medium), BorderType.Bottom);
                    }
            }

		private static void OnSetRightBorder(Worksheet worksheet, object parameter)
			{
			OnSetSomeBorder(worksheet, parameter, BorderType.Right);
			}

		private static void OnSetTopBorder(Worksheet worksheet, object parameter)
			{
			OnSetSomeBorder(worksheet, parameter, BorderType.Top);
			}

		private static void OnSetSomeBorder(Worksheet worksheet, object parameter, BorderType borderType)
			{
			worksheet.Selection.SetBorder(Border.Create(GetBorderStyle(parameter)), borderType);
			}

		private static void OnSetBottomBorder(Worksheet worksheet, object parameter)
			{
			OnSetSomeBorder(worksheet, parameter, BorderType.Bottom);
			}

		private static void OnSetAllBorders(Worksheet worksheet, object parameter)
			{
			// Combining the flags sets the inside and outside edges of the selection in a single
			// SetBorder call.
			OnSetSomeBorder(worksheet, parameter, BorderType.AllInside | BorderType.AllOutside);
			}

		/// <summary>
		/// A null parameter gives Thin, so a command with no parameter draws thin lines. Any other
		/// value must be a boxed BorderStyle: Medium yields Medium, while a value of another type
		/// makes the cast throw InvalidCastException.
		/// </summary>
		private static BorderStyle GetBorderStyle(object parameter)
			{
			var borderStyle = BorderStyle.Thin;
			if (parameter != null)
				borderStyle = (BorderStyle)parameter;
			return borderStyle;
			}

		private static void OnSetOutsideBorders(Worksheet worksheet, object parameter)
			{
			var range = worksheet.Selection;
			var borderstyle = GetBorderStyle(parameter);
			// Only the outer edges are set; inside edges of the selection are left as they were.
			range.SetBorder(Border.Create(borderstyle), BorderType.AllOutside);
			}
	}
}
