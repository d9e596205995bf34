using System.Windows;

namespace AlroRia.Drawing.UI
{
	/// <summary>
	/// Holds the font family combo box style that Styles hands out.
	/// </summary>
	public partial class FontFamilyResources : ResourceDictionary
	{
		public FontFamilyResources()
		{
			InitializeComponent();
		}
	}
}
