/*
 * Maps axis crossing points to the XML strings "autoZero", "max" and "min".
 */
using System.Xml.Serialization;

namespace AlroRia.Chart
{
	// ST_Crosses
	public enum Crosses
	{
		[XmlEnum("autoZero")]
		AutoZero,

		[XmlEnum("max")]
		Maximum,

		[XmlEnum("min")]
		Minimum
	}
}
