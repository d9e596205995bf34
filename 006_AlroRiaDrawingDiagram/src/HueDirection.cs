/*
 * Hue direction, serialized as cw or ccw. Clockwise is the default 0.
 */
using System.Xml.Serialization;

namespace AlroRia.Drawing.Diagram
{
    internal enum HueDirection
    {
        [XmlEnum("cw")]
        Clockwise,

        [XmlEnum("ccw")]
        Counterclockwise
    }
}
