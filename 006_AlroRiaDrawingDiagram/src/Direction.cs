/*
 * Normal or reversed direction, serialized as norm or rev.
 */
using System.Xml.Serialization;

namespace AlroRia.Drawing.Diagram
{
    internal enum Direction
    {
        [XmlEnum("norm")]
        Normal,

        [XmlEnum("rev")]
        Reversed
    }
}
