/*
 * Declares eight routed UI commands for border actions as static fields. Each has a display text,
 * a command name and BorderCommands as its owner type. The commands carry no action themselves, so
 * a control reacts to one only through a command binding for it.
 */
using System.Windows.Input;

namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// The routed commands that set or clear the borders of the selection.
	/// </summary>
	public static class BorderCommands
	{
		/// <summary>
		/// Each field is one shared static instance, so bindings and input gestures attached to a
		/// command apply wherever it is used.
		/// </summary>
		public static readonly RoutedUICommand ClearBorders = new RoutedUICommand("Clear Borders", "ClearBorders", typeof(BorderCommands));
		public static readonly RoutedUICommand SetAllBorders = new RoutedUICommand("Set All Borders", "SetAllBorders", typeof(BorderCommands));
		public static readonly RoutedUICommand SetBottomBorder = new RoutedUICommand("Set Bottom Border", "SetBottomBorder", typeof(BorderCommands));
		public static readonly RoutedUICommand SetLeftBorder = new RoutedUICommand("Set Left Border", "SetLeftBorder", typeof(BorderCommands));
		public static readonly RoutedUICommand SetOutsideBorders = new RoutedUICommand("Set Outside Borders", "SetOutsideBorders", typeof(BorderCommands));
		public static readonly RoutedUICommand SetRightBorder = new RoutedUICommand("Set Right Border", "SetRightBorder", typeof(BorderCommands));
		public static readonly RoutedUICommand SetTopAndBottomBorders = new RoutedUICommand("Set Top And Bottom Borders", "SetTopAndBottomBorders", typeof(BorderCommands));
		public static readonly RoutedUICommand SetTopBorder = new RoutedUICommand("Set Top Border", "SetTopBorder", typeof(BorderCommands));
	}
}
