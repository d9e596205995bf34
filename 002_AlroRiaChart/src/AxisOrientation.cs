/*
 * Maps axis orientation values to the XML strings "minMax" and "maxMin".
 */
using System.Xml.Serialization;

namespace AlroRia.Chart
{
	// ST_Orientation
	public enum AxisOrientation
	{
		[XmlEnum("minMax")]
		MinimumToMaximum,

		[XmlEnum("maxMin")]
		MaximumToMinimum
	}
}
