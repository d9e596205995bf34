/*
 * Names the scatter chart styles; each XmlEnum text is the value read and written for that style.
 */
using System.Xml.Serialization;

namespace AlroRia.Chart
{
	// ST_ScatterStyle
	public enum ScatterStyle
	{
		[XmlEnum("none")]
		None,

		[XmlEnum("line")]
		Line,

		[XmlEnum("lineMarker")]
		LineMarkers,

		[XmlEnum("marker")]
		Markers,

		[XmlEnum("smooth")]
		Smooth,

		[XmlEnum("smoothMarker")]
		SmoothMarkers
	}
}
