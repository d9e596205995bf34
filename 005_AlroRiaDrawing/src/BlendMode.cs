using System.Xml.Serialization;

namespace AlroRia.Drawing
{
	/// <summary>
	/// How a fill overlay blends with what is under it.
	/// </summary>
	public enum BlendMode
	{
		[XmlEnum ("over")] Over,
		[XmlEnum ("mult")] Multiply,
		[XmlEnum ("screen")] Screen,
		[XmlEnum ("darken")] Darken,
		[XmlEnum ("lighten")] Lighten
	}
}
