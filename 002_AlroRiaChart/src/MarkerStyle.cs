/*
 * Maps each marker symbol to its XML name.
 */
using System.Xml.Serialization;

namespace AlroRia.Chart
{
	// ST_MarkerStyle
	public enum MarkerStyle
	{
		[XmlEnum("circle")]
		Circle,

		[XmlEnum("dash")]
		Dash,

		[XmlEnum("diamond")]
		Diamond,

		[XmlEnum("dot")]
		Dot,

		[XmlEnum("none")]
		None,

		[XmlEnum("picture")]
		Picture,

		[XmlEnum("plus")]
		Plus,

		[XmlEnum("square")]
		Square,

		[XmlEnum("star")]
		Star,

		[XmlEnum("triangle")]
		Triangle,

		[XmlEnum("x")]
		X,

		/// <summary>
		/// Auto is the last member; the XmlEnum names, not the member positions, decide what is
		/// read and written.
		/// </summary>
		[XmlEnum("auto")]
		Auto
	}
}
