/*
 * Maps the chart grouping values to the names used in XML.
 */
using System.Xml.Serialization;

namespace AlroRia.Chart
{
	// ST_Grouping
	public enum Grouping
	{
		/// <summary>
		/// Standard is member 0, so it is the default when no grouping has been read.
		/// </summary>
		[XmlEnum("standard")]
		Standard,

		[XmlEnum("stacked")]
		Stacked,

		[XmlEnum("percentStacked")]
		PercentStacked
	}
}
