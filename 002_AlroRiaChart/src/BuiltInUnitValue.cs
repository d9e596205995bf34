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
		/// These two strings are all lower case, unlike "tenThousands"; they must stay as written
		/// to match the schema.
		/// </summary>
		[XmlEnum("tenmillions")]
		TenMillions,

		[XmlEnum("hundredmillions")]
		HundredMillions,

		[XmlEnum("billions")]
		Billions,

		[XmlEnum("trillions")]
		Trillions
	}
}
