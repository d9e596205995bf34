/*
 * Maps error value types to XML strings; the last two members have names identical to their
 * strings.
 */
using System.Xml.Serialization;

namespace AlroRia.Chart
{
	// ST_ErrValType
	internal enum ErrValType
	{
		[XmlEnum("cust")]
		CustomErrorBars,

		[XmlEnum("fixedVal")]
		FixedValue,

		[XmlEnum("percentage")]
		Percentage,

		[XmlEnum("stdDev")]
		stdDev,

		[XmlEnum("stdErr")]
		stdErr
	}
}
