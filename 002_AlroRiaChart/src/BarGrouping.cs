/*
 * Maps bar grouping modes, standard through percentStacked, to their XML strings.
 */
using System.Xml.Serialization;

namespace AlroRia.Chart
{
	// ST_BarGrouping
	public enum BarGrouping
	{
		[XmlEnum("standard")]
		Standard,

		[XmlEnum("clustered")]
		Clustered,

		[XmlEnum("stacked")]
		Stacked,

		[XmlEnum("percentStacked")]
		PercentStacked
	}
}
