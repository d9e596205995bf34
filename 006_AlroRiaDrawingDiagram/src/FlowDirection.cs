/*
 * Flow direction, serialized as row or col. Row is the default 0.
 */
using System.Xml.Serialization;

namespace AlroRia.Drawing.Diagram
{
    internal enum FlowDirection
    {
        [XmlEnum("row")]
        Row,

        [XmlEnum("col")]
        Col
    }
}
