/*
 * XmlEnum gives each member its attribute text; the numeric values are degrees, named Angle30 and
 * so on because identifiers cannot start with a digit.
 */
using System.Xml.Serialization;

namespace AlroRia.Vml.Drawing
{
    /// <summary>
    /// Angle of a callout line.
    /// </summary>
    public enum Angle
    {
        [XmlEnum("any")]
        Any,
        [XmlEnum("30")]
        Angle30,
        [XmlEnum("45")]
        Angle45,
        [XmlEnum("60")]
        Angle60,
        [XmlEnum("90")]
        Angle90,
        [XmlEnum("auto")]
        Auto
    }
}
