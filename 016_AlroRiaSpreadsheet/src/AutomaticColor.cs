namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The colour chosen by the application: the window text colour for a foreground, the window
	/// colour for a background.
	/// </summary>
	public class AutomaticColor : SpreadsheetColor
	{
		public AutomaticColor(bool isForeground)
		{
			IsForeground = isForeground;
		}

		public bool IsForeground { get; private set; }

		/// <summary>
		/// Black text on a white background.
		/// </summary>
		public override System.Windows.Media.Color GetColor(AlroRia.Drawing.ColorScheme scheme)
		{
			return IsForeground ? System.Windows.Media.Colors.Black : System.Windows.Media.Colors.White;
		}

		public override bool Equals(object obj)
		{
			var other = obj as AutomaticColor;
			return other != null && other.IsForeground == IsForeground;
		}

		public override int GetHashCode()
		{
			return IsForeground ? 1 : 0;
		}

		public override string ToString()
		{
			return IsForeground ? "Automatic foreground" : "Automatic background";
		}
	}
}
