/*
 * Maps blank-cell display modes to the XML strings "zero", "span" and "gap".
 */
using System;
using System.Xml.Serialization;

namespace AlroRia.Chart
{
	// ST_DispBlanksAs
	public enum DisplayBlanksAs
	{
		[XmlEnum("zero")]
		Zero,

		[XmlEnum("span")]
		Span,

		[XmlEnum("gap")]
		Gap
	}
}
