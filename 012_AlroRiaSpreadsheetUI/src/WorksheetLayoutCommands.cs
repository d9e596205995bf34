/*
 * Declares five routed UI commands that freeze, unfreeze or split the worksheet's panes. Each is a
 * shared static instance owned by this class, so command bindings elsewhere attach to these same
 * objects.
 */
using System.Windows.Input;

namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// The routed commands that freeze or split the panes of the worksheet.
	/// </summary>
	public static class WorksheetLayoutCommands
	{
		/// <summary>
		/// The arguments are the text shown to users, the command name, and this class as owner
		/// type.
		/// </summary>
		public static readonly RoutedUICommand FreezeFirstColumn = new RoutedUICommand("Freeze First Column", "FreezeFirstColumn", typeof(WorksheetLayoutCommands));
		public static readonly RoutedUICommand FreezePanes = new RoutedUICommand("Freeze Panes", "FreezePanes", typeof(WorksheetLayoutCommands));
		public static readonly RoutedUICommand FreezeTopRow = new RoutedUICommand("Freeze Top Row", "FreezeTopRow", typeof(WorksheetLayoutCommands));
		public static readonly RoutedUICommand ToggleSplitPanes = new RoutedUICommand("Toggle Split Panes", "ToggleSplitPanes", typeof(WorksheetLayoutCommands));
		public static readonly RoutedUICommand UnfreezePanes = new RoutedUICommand("Unfreeze Panes", "UnfreezePanes", typeof(WorksheetLayoutCommands));
	}
}
