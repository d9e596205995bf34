/*
 * Strikethrough styles; XmlEnum gives each member the string written in XML.
 */
using System.Xml.Serialization;

namespace AlroRia.Drawing
{
    public enum TextStrikeType
    {
        [XmlEnum("noStrike")] NoStrike,
        [XmlEnum("sngStrike")] SingleStrike,
        [XmlEnum("dblStrike")] DoubleStrike
    }
}
