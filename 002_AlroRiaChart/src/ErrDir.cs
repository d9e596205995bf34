/*
 * An internal enum that maps error directions to the XML strings "x" and "y".
 */
using System.Xml.Serialization;

namespace AlroRia.Chart
{
	// ST_ErrDir
	internal enum ErrDir
	{
		[XmlEnum("x")]
		X,

		[XmlEnum("y")]
		Y
	}
}
