using System.Xml.Serialization;

namespace AlroRia.Chart
{
	// ST_BuiltInUnit
	public enum BuiltInUnitValue
	{
		[XmlEnum("hundreds")]
		Hundreds,

		[XmlEnum("thousands")]
		Thousands,

		[XmlEnum("tenThousands")]
		TenThousands,

		[XmlEnum("hundredThousands")]
		HundredThousands,

		[XmlEnum("millions")]
		Millions,

		/// <summary>
		/// These two strings use the same camel case as "tenThousands"; they must stay as written
		/// to match the schema.
		/// </summary>
		[XmlEnum("tenMillions")]
		TenMillions,

		[XmlEnum("hundredMillions")]
		HundredMillions,

		[XmlEnum("billions")]
		Billions,

		[XmlEnum("trillions")]
		Trillions
	}
}
