/*
 * The public counterpart of ErrDir, mapping error directions to "x" and "y".
 */
using System.Xml.Serialization;

namespace AlroRia.Chart
{
	public enum ErrorBarDirection
	{
		[XmlEnum("x")]
		X,

		[XmlEnum("y")]
		Y
	}
}
