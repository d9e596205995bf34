using System.Xml.Serialization;

namespace AlroRia.Drawing.Diagram
{
    /// <summary>
    /// The operator being applied to the function.
    /// </summary>
    internal enum FunctionOperator
    {
        /// <summary>
        /// Equal is the zero value, and the six operators run 0 to 5 in declaration order.
        /// </summary>
        [XmlEnum("equ")]
        Equal,

        [XmlEnum("neq")]
        NotEqual,

        [XmlEnum("gt")]
        GreaterThan,

        [XmlEnum("lt")]
        LessThan,

        [XmlEnum("gte")]
        GreaterThanOrEqual,

        [XmlEnum("lte")]
        LessThanOrEqual
    }
}
