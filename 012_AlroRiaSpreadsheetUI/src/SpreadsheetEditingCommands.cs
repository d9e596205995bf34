/*
 * Declares the routed commands for editing, merging, clearing, aligning and formatting the
 * selected cells, and for moving or extending the active cell by blocks. Like SpreadsheetCommands,
 * each field is a read-only RoutedUICommand. Its caption is its name split at capitals, its Name
 * equals the field name and its owner is this class. None of these carries a gesture, so keys
 * reach them only through input bindings, and a command with no CommandBinding on the route
 * reports it cannot execute.
 */
using System.Windows.Input;

namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// The routed commands that edit and format the cells of the selection and move the active
	/// cell by blocks.
	/// </summary>
	public static class SpreadsheetEditingCommands
	{
		/// <summary>
		/// The five Clear commands are distinct instances, so the part cleared is told by which
		/// command is sent, not by a parameter.
		/// </summary>
		public static readonly RoutedUICommand ClearAll = new RoutedUICommand("Clear All", "ClearAll", typeof(SpreadsheetEditingCommands));
		public static readonly RoutedUICommand ClearComments = new RoutedUICommand("Clear Comments", "ClearComments", typeof(SpreadsheetEditingCommands));
		public static readonly RoutedUICommand ClearContents = new RoutedUICommand("Clear Contents", "ClearContents", typeof(SpreadsheetEditingCommands));
		public static readonly RoutedUICommand ClearFormats = new RoutedUICommand("Clear Formats", "ClearFormats", typeof(SpreadsheetEditingCommands));
		public static readonly RoutedUICommand ClearHyperlinks = new RoutedUICommand("Clear Hyperlinks", "ClearHyperlinks", typeof(SpreadsheetEditingCommands));
		/// <summary>
		/// MergeCells, MergeCellsAcross and MergeCellsAndCenter are separate commands. UnmergeCells
		/// below is their single counterpart.
		/// </summary>
		public static readonly RoutedUICommand MergeCells = new RoutedUICommand("Merge Cells", "MergeCells", typeof(SpreadsheetEditingCommands));
		public static readonly RoutedUICommand MergeCellsAcross = new RoutedUICommand("Merge Cells Across", "MergeCellsAcross", typeof(SpreadsheetEditingCommands));
		public static readonly RoutedUICommand MergeCellsAndCenter = new RoutedUICommand("Merge Cells And Center", "MergeCellsAndCenter", typeof(SpreadsheetEditingCommands));
		/// <summary>
		/// Each block move has one command per direction, four in all. The matching Select…ByBlock
		/// commands are separate instances, so moving and extending the selection never share a
		/// binding.
		/// </summary>
		public static readonly RoutedUICommand MoveDownByBlock = new RoutedUICommand("Move Down By Block", "MoveDownByBlock", typeof(SpreadsheetEditingCommands));
		public static readonly RoutedUICommand MoveLeftByBlock = new RoutedUICommand("Move Left By Block", "MoveLeftByBlock", typeof(SpreadsheetEditingCommands));
		public static readonly RoutedUICommand MoveRightByBlock = new RoutedUICommand("Move Right By Block", "MoveRightByBlock", typeof(SpreadsheetEditingCommands));
		public static readonly RoutedUICommand MoveUpByBlock = new RoutedUICommand("Move Up By Block", "MoveUpByBlock", typeof(SpreadsheetEditingCommands));
		/// <summary>
		/// SelectAll belongs to this class, not to ApplicationCommands, so a binding for
		/// ApplicationCommands.SelectAll does not answer it.
		/// </summary>
		public static readonly RoutedUICommand SelectAll = new RoutedUICommand("Select All", "SelectAll", typeof(SpreadsheetEditingCommands));
		public static readonly RoutedUICommand SelectDownByBlock = new RoutedUICommand("Select Down By Block", "SelectDownByBlock", typeof(SpreadsheetEditingCommands));
		public static readonly RoutedUICommand SelectLeftByBlock = new RoutedUICommand("Select Left By Block", "SelectLeftByBlock", typeof(SpreadsheetEditingCommands));
		public static readonly RoutedUICommand SelectRightByBlock = new RoutedUICommand("Select Right By Block", "SelectRightByBlock", typeof(SpreadsheetEditingCommands));
		public static readonly RoutedUICommand SelectUpByBlock = new RoutedUICommand("Select Up By Block", "SelectUpByBlock", typeof(SpreadsheetEditingCommands));
		/// <summary>
		/// The font family, the font size and the format are not held by these commands; the value
		/// must travel as the CommandParameter.
		/// </summary>
		public static readonly RoutedUICommand SetFontFamily = new RoutedUICommand("Set Font Family", "SetFontFamily", typeof(SpreadsheetEditingCommands));
		public static readonly RoutedUICommand SetFontSize = new RoutedUICommand("Set Font Size", "SetFontSize", typeof(SpreadsheetEditingCommands));
		public static readonly RoutedUICommand SetFormat = new RoutedUICommand("Set Format", "SetFormat", typeof(SpreadsheetEditingCommands));
		/// <summary>
		/// The caption follows the field name, giving "Toggle Edition Mode".
		/// </summary>
		public static readonly RoutedUICommand ToggleEditionMode = new RoutedUICommand("Toggle Edition Mode", "ToggleEditionMode", typeof(SpreadsheetEditingCommands));
		/// <summary>
		/// ToggleEndMode and ToggleTextWrapping keep no on or off state in the command object.
		/// </summary>
		public static readonly RoutedUICommand ToggleEndMode = new RoutedUICommand("Toggle End Mode", "ToggleEndMode", typeof(SpreadsheetEditingCommands));
		public static readonly RoutedUICommand ToggleTextWrapping = new RoutedUICommand("Toggle Text Wrapping", "ToggleTextWrapping", typeof(SpreadsheetEditingCommands));
		public static readonly RoutedUICommand UnmergeCells = new RoutedUICommand("Unmerge Cells", "UnmergeCells", typeof(SpreadsheetEditingCommands));
		/// <summary>
		/// The three vertical alignments are three instances, and the alignment wanted is told by
		/// which one is sent.
		/// </summary>
		public static readonly RoutedUICommand VerticalAlignBottom = new RoutedUICommand("Vertical Align Bottom", "VerticalAlignBottom", typeof(SpreadsheetEditingCommands));
		public static readonly RoutedUICommand VerticalAlignCenter = new RoutedUICommand("Vertical Align Center", "VerticalAlignCenter", typeof(SpreadsheetEditingCommands));
		public static readonly RoutedUICommand VerticalAlignTop = new RoutedUICommand("Vertical Align Top", "VerticalAlignTop", typeof(SpreadsheetEditingCommands));
	}
}
