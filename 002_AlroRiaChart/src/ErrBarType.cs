/*
 * An internal enum with the same three XML strings as the public ErrorBarType.
 */
using System.Xml.Serialization;

namespace AlroRia.Chart
{
	// ST_ErrBarType
	internal enum ErrBarType
	{
		[XmlEnum("both")]
		Both,

		[XmlEnum("minus")]
		Minus,

		[XmlEnum("plus")]
		Plus
	}
}
