/*
 * Maps the four axis positions to single-letter XML codes: b, l, t and r.
 */
using System.Xml.Serialization;

namespace AlroRia.Chart
{
	// ST_AxPos
	public enum AxisPosition
	{
		[XmlEnum("b")]
		Bottom,

		[XmlEnum("l")]
		Left,

		[XmlEnum("t")]
		Top,

		[XmlEnum("r")]
		Right
	}
}
