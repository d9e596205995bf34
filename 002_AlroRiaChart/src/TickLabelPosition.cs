/*
 * Names where tick labels go; the XmlEnum texts are the file values.
 */
using System.Xml.Serialization;

namespace AlroRia.Chart
{
	// ST_TickLblPos
	public enum TickLabelPosition
	{
		[XmlEnum("high")]
		High,

		[XmlEnum("low")]
		Low,

		[XmlEnum("nextTo")]
		NextTo,

		[XmlEnum("none")]
		None
	}
}
