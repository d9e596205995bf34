/*
 * Horizontal alignment, serialized as l, ctr, r or none. L is 0 and the default, not None.
 */
using System.Xml.Serialization;

namespace AlroRia.Drawing.Diagram
{
    internal enum HorizontalAlignment
    {
        [XmlEnum("l")]
        L,

        [XmlEnum("ctr")]
        Ctr,

        [XmlEnum("r")]
        R,

        [XmlEnum("none")]
        None
    }
}
