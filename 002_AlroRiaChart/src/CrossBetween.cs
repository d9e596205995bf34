/*
 * Maps the cross-between setting to the XML strings "between" and "midCat".
 */
using System.Xml.Serialization;

namespace AlroRia.Chart
{
	// ST_CrossBetween
	public enum CrossBetween
	{
		[XmlEnum("between")]
		Between,

		[XmlEnum("midCat")]
		MidpointOfCategory
	}
}
