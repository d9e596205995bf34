/*
 * Child direction, serialized as horz or vert through XmlEnum.
 */
using System.Xml.Serialization;

namespace AlroRia.Drawing.Diagram
{
    internal enum ChildDirection
    {
        [XmlEnum("horz")]
        Horz,

        [XmlEnum("vert")]
        Vert
    }
}
