/*
 * Comparison operators serialized by their XmlEnum name. None is listed first, so it is 0 and the
 * default.
 */
using System.Xml.Serialization;

namespace AlroRia.Drawing.Diagram
{
    internal enum BooleanOperator
    {
        [XmlEnum("none")]
        None,

        [XmlEnum("equ")]
        Equal,

        [XmlEnum("gte")]
        GreaterThanOrEqualTo,

        [XmlEnum("lte")]
        LessThanOrEqualTo,
    }
}
