/*
 * Growth directions named by corner, serialized as tL, tR, bL or bR. TL is 0.
 */
using System.Xml.Serialization;

namespace AlroRia.Drawing.Diagram
{
    internal enum GrowDirection
    {
        [XmlEnum("tL")]
        TL,

        [XmlEnum("tR")]
        TR,

        [XmlEnum("bL")]
        BL,

        [XmlEnum("bR")]
        BR
    }
}
