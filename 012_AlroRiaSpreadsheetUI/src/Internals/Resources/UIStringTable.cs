/*
 * Holds the fixed English texts that the spreadsheet UI shows in dialogs, messages and undo units,
 * as compile-time string constants. DateFormats and TimeFormats differ from the rest: each packs
 * several number format codes into one string, separated by '|'.
 */
namespace AlroRia.Spreadsheet.UI.Internals.Resources
{
	/// <summary>
	/// Display texts of the spreadsheet's dialogs, messages and undo units.
	/// </summary>
	internal static class UIStringTable
	{
		/// <summary>
		/// The constants are sorted by name in ordinal order, so ProtectSheet and
		/// ProtectStructureAndWindows come before Protected. Being const, each value is fixed at
		/// compile time wherever it is used.
		/// </summary>
		public const string AutoFitColumnWidth = "AutoFit Column Width";
		public const string Borders = "Borders";
		public const string CircularReference = "The formula makes a circular reference: a formula refers to its own cell, directly or through other cells.";
		public const string CustomFormat_ = "Custom Format...";
		public const string Dark = "Dark";
		public const string DataValidation = "Data Validation";
		public const string Date = "Date";
		/// <summary>
		/// There are twelve date codes. The separator is '|' rather than a comma because codes such
		/// as "dddd, mmmm dd, yyyy" contain commas, so no code may contain '|'.
		/// </summary>
		public const string DateFormats = "m/d/yyyy|dddd, mmmm dd, yyyy|m/d|m/d/yy|mm/dd/yy|d-mmm|d-mmm-yy|dd-mmm-yy|mmm-yy|mmmm-yy|mmmm d, yyyy|d-mmm-yyyy";
		public const string Delete = "Delete";
		public const string Format = "Format";
		public const string FormatCell = "Format Cell";
		public const string FormatCells = "Format Cells";
		public const string FormulaHasErrors = "The formula you typed contains an error.";
		public const string Fraction = "Fraction";
		public const string GreenFillWithDarkGreenText = "Green Fill with Dark Green Text";
		public const string Group = "Group";
		public const string Insert = "Insert";
		public const string InvalidPassword = "The password you supplied is not correct.";
		/// <summary>
		/// PasteManager.GetPasteTarget throws this message when the selection is neither one cell
		/// nor a whole multiple of the copy, e.g. a 3-row selection for a 2-row copy.
		/// </summary>
		public const string InvalidPasteShape = "The copy area and the paste area are not the same size and shape.";
		public const string InvalidValue = "The value you entered is not valid: the cell accepts only some values.";
		public const string IsInsertOnlyTable = "Insert only";
		public const string IsInsertUpdateDeleteTable = "Insert, update, delete";
		public const string IsPrivateTable = "Private";
		public const string IsReadonlyTable = "Read-only";
		public const string KeepInvalidValue = "Keep it?";
		public const string Light = "Light";
		public const string LightRedFill = "Light Red Fill";
		public const string LightRedFillWithDarkRedText = "Light Red Fill with Dark Red Text";
		public const string Medium = "Medium";
		public const string Merge = "Merge Cells";
		public const string MoveOrCopy = "Move or Copy";
		public const string NewFormattingRule = "New Formatting Rule";
		public const string NewName = "New Name";
		public const string Other = "Other";
		public const string PasteOverflow = "The data you are pasting goes beyond the sheet. Paste what fits?";
		public const string Percentage = "Percentage";
		public const string ProtectSheet = "Protect Sheet";
		public const string ProtectStructureAndWindows = "Protect Structure and Windows";
		public const string Protected = "The cell or chart that you are trying to change is protected and therefore read-only.";
		public const string RedBorder = "Red Border";
		public const string RedText = "Red Text";
		public const string ReferenceIsNotValid = "Reference is not valid.";
		public const string Sort = "Sort";
		public const string Time = "Time";
		/// <summary>
		/// There are six time codes, separated by '|' in the same way as DateFormats.
		/// </summary>
		public const string TimeFormats = "h:mm|h:mm AM/PM|h:mm:ss|h:mm:ss AM/PM|mm:ss|[h]:mm:ss";
		public const string Unhide = "Unhide";
		public const string YellowFillWithDarkYellowText = "Yellow Fill with Dark Yellow Text";
	}
}
