/*
 * Names the tick mark styles; the XmlEnum texts are the file values.
 */
using System.Xml.Serialization;

namespace AlroRia.Chart
{
	// ST_TickMark
	public enum TickMark
	{
		[XmlEnum("cross")]
		Cross,

		[XmlEnum("in")]
		Inside,

		[XmlEnum("none")]
		None,

		[XmlEnum("out")]
		Outside
	}
}
