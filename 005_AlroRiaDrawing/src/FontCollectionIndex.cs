using System.Xml.Serialization;

namespace AlroRia.Drawing
{
	/// <summary>
	/// Which font set of the theme a font reference takes.
	/// </summary>
	public enum FontCollectionIndex
	{
		[XmlEnum ("major")] Major,
		[XmlEnum ("minor")] Minor,
		[XmlEnum ("none")] None
	}
}
