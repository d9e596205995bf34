/*
 * Maps data label positions to XML strings. The sides use single letters (b, l, r, t), and the
 * others use short camel-case forms such as "inEnd".
 */
using System.Xml.Serialization;

namespace AlroRia.Chart
{
	// ST_DLblPos
	public enum DataLabelPosition
	{
		[XmlEnum("bestFit")]
		BestFit,

		[XmlEnum("b")]
		Bottom,

		[XmlEnum("ctr")]
		Center,

		[XmlEnum("inBase")]
		InsideBase,

		[XmlEnum("inEnd")]
		InsideEnd,

		[XmlEnum("l")]
		Left,

		[XmlEnum("outEnd")]
		OutsideEnd,

		[XmlEnum("r")]
		Right,

		[XmlEnum("t")]
		Top
	}
}
