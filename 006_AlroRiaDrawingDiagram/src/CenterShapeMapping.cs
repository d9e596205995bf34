/*
 * Center-shape mapping options. None is 0 and the default, and FNode is 1.
 */
using System.Xml.Serialization;

namespace AlroRia.Drawing.Diagram
{
    internal enum CenterShapeMapping
    {
        [XmlEnum("none")]
        None,

        [XmlEnum("fNode")]
        FNode
    }
}
