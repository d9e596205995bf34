using System.Windows.Input;

namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// The routed commands of the clipboard beyond cut, copy and paste: the paste variants and the
	/// format painter.
	/// </summary>
	public static class ClipboardCommands
	{
		public static readonly RoutedUICommand FormatPainter = new RoutedUICommand("Format Painter", "FormatPainter", typeof(ClipboardCommands));
		public static readonly RoutedUICommand PasteFormulas = new RoutedUICommand("Paste Formulas", "PasteFormulas", typeof(ClipboardCommands));
		public static readonly RoutedUICommand PasteNoBorders = new RoutedUICommand("Paste No Borders", "PasteNoBorders", typeof(ClipboardCommands));
		public static readonly RoutedUICommand PasteSpecial = new RoutedUICommand("Paste Special", "PasteSpecial", typeof(ClipboardCommands));
		public static readonly RoutedUICommand PasteTranspose = new RoutedUICommand("Paste Transpose", "PasteTranspose", typeof(ClipboardCommands));
		public static readonly RoutedUICommand PasteValues = new RoutedUICommand("Paste Values", "PasteValues", typeof(ClipboardCommands));
	}
}
