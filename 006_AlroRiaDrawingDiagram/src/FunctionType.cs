/*
 * Function kinds serialized by their XmlEnum name. They are numbered 0 to 7 in declaration order,
 * with Count as the default.
 */
using System.Xml.Serialization;

namespace AlroRia.Drawing.Diagram
{
    /// <summary>
    /// The type of function.
    /// </summary>
    internal enum FunctionType
    {
        [XmlEnum("cnt")]
        Count,

        [XmlEnum("pos")]
        Position,

        [XmlEnum("revPos")]
        ReversePos,

        [XmlEnum("posEven")]
        PositionEven,

        [XmlEnum("posOdd")]
        PositionOdd,

        [XmlEnum("var")]
        Variable,

        [XmlEnum("depth")]
        Depth,

        [XmlEnum("maxDepth")]
        MaxDepth
    }
}
