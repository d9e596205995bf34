/*
 * Maps legend positions to the one- or two-letter names the XML uses.
 */
using System.Xml.Serialization;

namespace AlroRia.Chart
{
	// ST_LegendPos
	public enum LegendPosition
	{
		[XmlEnum("b")]
		Bottom,

		[XmlEnum("tr")]
		TopRight,

		[XmlEnum("l")]
		Left,

		[XmlEnum("r")]
		Right,

		[XmlEnum("t")]
		Top
	}
}
