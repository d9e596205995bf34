/*
 * Tab stop alignment; XmlEnum maps each member to its XML abbreviation.
 */
using System.Xml.Serialization;

namespace AlroRia.Drawing
{
    public enum TextTabAlignmentType
    {
        [XmlEnum("l")] Left,
        [XmlEnum("ctr")] Center,
        [XmlEnum("r")] Right,
        [XmlEnum("dec")] Decimal
    }
}
