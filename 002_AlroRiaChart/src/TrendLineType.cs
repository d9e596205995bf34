/*
 * Names the trend line fits; the XmlEnum texts are the trendlineType values.
 */
using System.Xml.Serialization;

namespace AlroRia.Chart
{
	// ST_TrendlineType
	public enum TrendLineType
	{
		[XmlEnum("exp")]
		Exponential,

		[XmlEnum("linear")]
		Linear,

		[XmlEnum("log")]
		Logarithmic,

		[XmlEnum("movingAvg")]
		MovingAverage,

		[XmlEnum("poly")]
		Polynomial,

		[XmlEnum("power")]
		Power
	}
}
