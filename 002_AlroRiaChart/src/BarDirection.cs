/*
 * Maps bar direction to the XML strings "col" for columns and "bar".
 */
using System.Xml.Serialization;

namespace AlroRia.Chart
{
	// ST_BarDir
	public enum BarDirection
	{
		[XmlEnum("col")]
		Column,

		[XmlEnum("bar")]
		Bar
	}
}
