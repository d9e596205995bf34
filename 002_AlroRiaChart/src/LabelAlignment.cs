/*
 * Maps label alignment to its short XML names: centre, left, right.
 */
using System.Xml.Serialization;

namespace AlroRia.Chart
{
	// ST_LblAlgn
	public enum LabelAlignment
	{
		[XmlEnum("ctr")]
		Center,

		[XmlEnum("l")]
		Left,

		[XmlEnum("r")]
		Right
	}
}
