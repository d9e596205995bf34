using System.Collections.Generic;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Two or three thresholds and their colours; values between are coloured in between.
	/// </summary>
	public class ColorScale
	{
		private readonly List<ConditionalFormatValueObject> _conditions = new List<ConditionalFormatValueObject>();
		private readonly List<SpreadsheetColor> _colors = new List<SpreadsheetColor>();

		public IList<ConditionalFormatValueObject> Conditions { get { return _conditions; } }
		public IList<SpreadsheetColor> Colors { get { return _colors; } }
	}
}
