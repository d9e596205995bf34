/*
 * Maps chart shape values to XML strings, each of which is the member name in camel case.
 */
using System.Xml.Serialization;

namespace AlroRia.Chart
{
	// ST_Shape
	public enum ChartShape
	{
		[XmlEnum("box")]
		Box,

		[XmlEnum("cone")]
		Cone,

		[XmlEnum("coneToMax")]
		ConeToMax,

		[XmlEnum("cylinder")]
		Cylinder,

		[XmlEnum("pyramid")]
		Pyramid,

		[XmlEnum("pyramidToMax")]
		PyramidToMax
	}
}
