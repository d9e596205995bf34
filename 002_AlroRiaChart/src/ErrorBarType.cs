/*
 * Maps error bar types to the XML strings "both", "minus" and "plus".
 */
using System.Xml.Serialization;

namespace AlroRia.Chart
{
	// ST_ErrBarType
	public enum ErrorBarType
	{
		[XmlEnum("both")]
		Both,

		[XmlEnum("minus")]
		Minus,

		[XmlEnum("plus")]
		Plus
	}
}
