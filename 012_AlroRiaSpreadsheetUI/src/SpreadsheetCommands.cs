/*
 * Declares the routed commands of the sheet as static read-only RoutedUICommand objects. Each
 * one's Text is a caption, its Name equals the field name and its owner is this class. The objects
 * hold no behaviour. Executing one routes up the element tree until a CommandBinding for that
 * exact instance handles it, and with no such binding it reports it cannot execute. Only
 * SelectColumn and SelectRow carry a key gesture. The class is in AlroRia.Spreadsheet, not in the
 * UI namespace of SpreadsheetEditingCommands, so XAML needs a separate namespace mapping for each.
 */
using System.Windows.Input;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The routed commands of the spreadsheet: worksheet, cell, table, comment, protection and
	/// page commands that the ribbon, the menus and the keyboard send to the grid.
	/// </summary>
	public static class SpreadsheetCommands
	{
		/// <summary>
		/// The Text is the name split at its capitals, as "Apply Filter" for ApplyFilter. A
		/// MenuItem bound to the command without a Header of its own shows this text.
		/// </summary>
		public static readonly RoutedUICommand ApplyFilter = new RoutedUICommand("Apply Filter", "ApplyFilter", typeof(SpreadsheetCommands));
		/// <summary>
		/// Bindings match commands by reference, so readonly keeps each field on the one instance
		/// that every binding and source shares. Assigning a new object would leave existing
		/// bindings attached to the old one.
		/// </summary>
		public static readonly RoutedUICommand ApplyRule = new RoutedUICommand("Apply Rule", "ApplyRule", typeof(SpreadsheetCommands));
		/// <summary>
		/// AutoFitColumnWidth and AutoFitRowHeight are separate instances. A binding for one never
		/// answers the other, so the direction is carried by which command is sent.
		/// </summary>
		public static readonly RoutedUICommand AutoFitColumnWidth = new RoutedUICommand("Auto Fit Column Width", "AutoFitColumnWidth", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand AutoFitRowHeight = new RoutedUICommand("Auto Fit Row Height", "AutoFitRowHeight", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand AutoSum = new RoutedUICommand("Auto Sum", "AutoSum", typeof(SpreadsheetCommands));
		/// <summary>
		/// CalculateWorkbook and CalculateWorksheet likewise differ only by instance. The scope is
		/// told by the command itself, not by a parameter.
		/// </summary>
		public static readonly RoutedUICommand CalculateWorkbook = new RoutedUICommand("Calculate Workbook", "CalculateWorkbook", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand CalculateWorksheet = new RoutedUICommand("Calculate Worksheet", "CalculateWorksheet", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand ClearDataValidation = new RoutedUICommand("Clear Data Validation", "ClearDataValidation", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand ClearFilter = new RoutedUICommand("Clear Filter", "ClearFilter", typeof(SpreadsheetCommands));
		/// <summary>
		/// ClearPrintArea and SetPrintArea are independent objects. Enabling one says nothing about
		/// the other, since each asks its own bindings.
		/// </summary>
		public static readonly RoutedUICommand ClearPrintArea = new RoutedUICommand("Clear Print Area", "ClearPrintArea", typeof(SpreadsheetCommands));
		/// <summary>
		/// The three Clear…Rules commands are distinct, so each can be enabled or handled
		/// separately for the selection, the sheet or the table.
		/// </summary>
		public static readonly RoutedUICommand ClearSelectionRules = new RoutedUICommand("Clear Selection Rules", "ClearSelectionRules", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand ClearSheetRules = new RoutedUICommand("Clear Sheet Rules", "ClearSheetRules", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand ClearTableRules = new RoutedUICommand("Clear Table Rules", "ClearTableRules", typeof(SpreadsheetCommands));
		/// <summary>
		/// CreateAndApplyRule is a different instance from ApplyRule, and a handler of one is not
		/// reached by the other.
		/// </summary>
		public static readonly RoutedUICommand CreateAndApplyRule = new RoutedUICommand("Create And Apply Rule", "CreateAndApplyRule", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand CustomSort = new RoutedUICommand("Custom Sort", "CustomSort", typeof(SpreadsheetCommands));
		/// <summary>
		/// DecreaseDecimal pairs with IncreaseDecimal further down. The fields follow alphabetical
		/// order, and since no initializer reads another, a new command can go anywhere.
		/// </summary>
		public static readonly RoutedUICommand DecreaseDecimal = new RoutedUICommand("Decrease Decimal", "DecreaseDecimal", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand DefineName = new RoutedUICommand("Define Name", "DefineName", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand DeleteCells = new RoutedUICommand("Delete Cells", "DeleteCells", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand DeleteColumns = new RoutedUICommand("Delete Columns", "DeleteColumns", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand DeleteComment = new RoutedUICommand("Delete Comment", "DeleteComment", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand DeleteRows = new RoutedUICommand("Delete Rows", "DeleteRows", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand EditComment = new RoutedUICommand("Edit Comment", "EditComment", typeof(SpreadsheetCommands));
		/// <summary>
		/// Enter and Escape carry no gesture here, so pressing those keys does not raise them
		/// through this declaration.
		/// </summary>
		public static readonly RoutedUICommand Enter = new RoutedUICommand("Enter", "Enter", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand Escape = new RoutedUICommand("Escape", "Escape", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand Fill = new RoutedUICommand("Fill", "Fill", typeof(SpreadsheetCommands));
		/// <summary>
		/// FormatAsStandardTable and FormatAsTable are separate commands, each with its own
		/// binding.
		/// </summary>
		public static readonly RoutedUICommand FormatAsStandardTable = new RoutedUICommand("Format As Standard Table", "FormatAsStandardTable", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand FormatAsTable = new RoutedUICommand("Format As Table", "FormatAsTable", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand FormatCells = new RoutedUICommand("Format Cells", "FormatCells", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand GetDataFromText = new RoutedUICommand("Get Data From Text", "GetDataFromText", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand Group = new RoutedUICommand("Group", "Group", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand HideColumns = new RoutedUICommand("Hide Columns", "HideColumns", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand HideRows = new RoutedUICommand("Hide Rows", "HideRows", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand IncreaseDecimal = new RoutedUICommand("Increase Decimal", "IncreaseDecimal", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand InsertCells = new RoutedUICommand("Insert Cells", "InsertCells", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand InsertChart = new RoutedUICommand("Insert Chart", "InsertChart", typeof(SpreadsheetCommands));
		/// <summary>
		/// InsertColumn and InsertRow are singular while DeleteColumns and DeleteRows are plural.
		/// These names are the Name values as written and must be used exactly so.
		/// </summary>
		public static readonly RoutedUICommand InsertColumn = new RoutedUICommand("Insert Column", "InsertColumn", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand InsertCurrentDate = new RoutedUICommand("Insert Current Date", "InsertCurrentDate", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand InsertCurrentTime = new RoutedUICommand("Insert Current Time", "InsertCurrentTime", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand InsertFunction = new RoutedUICommand("Insert Function", "InsertFunction", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand InsertPicture = new RoutedUICommand("Insert Picture", "InsertPicture", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand InsertRow = new RoutedUICommand("Insert Row", "InsertRow", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand MarketData = new RoutedUICommand("Market Data", "MarketData", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand MoveTo = new RoutedUICommand("Move To", "MoveTo", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand NewComment = new RoutedUICommand("New Comment", "NewComment", typeof(SpreadsheetCommands));
		/// <summary>
		/// NextComment and PreviousComment are two instances. Any direction lies in which one is
		/// sent.
		/// </summary>
		public static readonly RoutedUICommand NextComment = new RoutedUICommand("Next Comment", "NextComment", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand PreviousComment = new RoutedUICommand("Previous Comment", "PreviousComment", typeof(SpreadsheetCommands));
		/// <summary>
		/// Each Protect command has an Unprotect counterpart at the end of the list, also a
		/// separate instance.
		/// </summary>
		public static readonly RoutedUICommand ProtectSheet = new RoutedUICommand("Protect Sheet", "ProtectSheet", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand ProtectWorkbook = new RoutedUICommand("Protect Workbook", "ProtectWorkbook", typeof(SpreadsheetCommands));
		/// <summary>
		/// The split-at-capitals rule gives the caption "Re Apply Filter" here.
		/// </summary>
		public static readonly RoutedUICommand ReApplyFilter = new RoutedUICommand("Re Apply Filter", "ReApplyFilter", typeof(SpreadsheetCommands));
		/// <summary>
		/// Ctrl+Space is matched against key presses on elements whose CommandBindings include
		/// SelectColumn. With no such binding on the route the gesture raises nothing.
		/// </summary>
		public static readonly RoutedUICommand SelectColumn = new RoutedUICommand("Select Column", "SelectColumn", typeof(SpreadsheetCommands),
			new InputGestureCollection { new KeyGesture(Key.Space, ModifierKeys.Control) });
		/// <summary>
		/// Shift+Space on the sheet; inside the cell editor it types a space (CellTextEditorTyping).
		/// </summary>
		public static readonly RoutedUICommand SelectRow = new RoutedUICommand("Select Row", "SelectRow", typeof(SpreadsheetCommands),
			new InputGestureCollection { new KeyGesture(Key.Space, ModifierKeys.Shift) });
		/// <summary>
		/// Any value chosen for this command travels as the CommandParameter of the sending
		/// control; the command object itself holds none.
		/// </summary>
		public static readonly RoutedUICommand SetCalculationMode = new RoutedUICommand("Set Calculation Mode", "SetCalculationMode", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand SetColumnWidth = new RoutedUICommand("Set Column Width", "SetColumnWidth", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand SetDataValidation = new RoutedUICommand("Set Data Validation", "SetDataValidation", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand SetPrintArea = new RoutedUICommand("Set Print Area", "SetPrintArea", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand SetRowHeight = new RoutedUICommand("Set Row Height", "SetRowHeight", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand SetStyle = new RoutedUICommand("Set Style", "SetStyle", typeof(SpreadsheetCommands));
		/// <summary>
		/// As with SetStyle, the colour is not part of the command and must come with the
		/// parameter.
		/// </summary>
		public static readonly RoutedUICommand SetTabColor = new RoutedUICommand("Set Tab Color", "SetTabColor", typeof(SpreadsheetCommands));
		/// <summary>
		/// SortDown and SortUp take no settings of their own, unlike CustomSort, which is a
		/// separate instance.
		/// </summary>
		public static readonly RoutedUICommand SortDown = new RoutedUICommand("Sort Down", "SortDown", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand SortUp = new RoutedUICommand("Sort Up", "SortUp", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand SwitchWindow = new RoutedUICommand("Switch Window", "SwitchWindow", typeof(SpreadsheetCommands));
		/// <summary>
		/// ToggleAllCommentsVisibility and ToggleCommentVisibility are distinct, so the scope is
		/// told by the command alone.
		/// </summary>
		public static readonly RoutedUICommand ToggleAllCommentsVisibility = new RoutedUICommand("Toggle All Comments Visibility", "ToggleAllCommentsVisibility", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand ToggleCellLock = new RoutedUICommand("Toggle Cell Lock", "ToggleCellLock", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand ToggleCommentVisibility = new RoutedUICommand("Toggle Comment Visibility", "ToggleCommentVisibility", typeof(SpreadsheetCommands));
		/// <summary>
		/// Ungroup is the counterpart of Group, bound and enabled on its own.
		/// </summary>
		public static readonly RoutedUICommand Ungroup = new RoutedUICommand("Ungroup", "Ungroup", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand UnhideColumns = new RoutedUICommand("Unhide Columns", "UnhideColumns", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand UnhideRows = new RoutedUICommand("Unhide Rows", "UnhideRows", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand UnprotectSheet = new RoutedUICommand("Unprotect Sheet", "UnprotectSheet", typeof(SpreadsheetCommands));
		public static readonly RoutedUICommand UnprotectWorkbook = new RoutedUICommand("Unprotect Workbook", "UnprotectWorkbook", typeof(SpreadsheetCommands));
	}
}
