/*
 * Names two fixed font groups, standard and theme, each holding a display name taken from
 * UIStringTable.
 */
using AlroRia.Drawing.UI.Internals;

namespace AlroRia.Drawing.UI
{
	public class FontFamilyGroup
	{
		private static readonly FontFamilyGroup _stardard = new FontFamilyGroup(UIStringTable.StandardFont);
		private static readonly FontFamilyGroup _theme = new FontFamilyGroup(UIStringTable.ThemeFont);
		private readonly string _name;

		/// <summary>
		/// Private, so the two static instances are the only groups that exist.
		/// </summary>
		private FontFamilyGroup(string name)
		{
			_name = name;
		}

		public string Name
		{
			get { return _name; }
		}

		internal static FontFamilyGroup Theme
		{
			get { return _theme; }
		}

		internal static FontFamilyGroup Standard
		{
			get { return _stardard; }
		}
	}
}
