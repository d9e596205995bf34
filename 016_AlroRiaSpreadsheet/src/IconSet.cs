using System.Collections.Generic;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Icons shown by value: one threshold per icon, the first being the lowest.
	/// </summary>
	public class IconSet
	{
		private readonly List<ConditionalFormatValueObject> _objects = new List<ConditionalFormatValueObject>();

		public IconSetType Type { get; set; }
		public bool Reverse { get; set; }

		/// <summary>
		/// False to show the icon alone, without the value.
		/// </summary>
		public bool ValueVisible { get; set; } = true;

		public IList<ConditionalFormatValueObject> Objects { get { return _objects; } }
	}
}
