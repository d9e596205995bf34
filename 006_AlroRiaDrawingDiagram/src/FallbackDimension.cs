/*
 * Fallback dimension, serialized as 1D or 2D through the underscore-prefixed members.
 */
using System.Xml.Serialization;

namespace AlroRia.Drawing.Diagram
{
    internal enum FallbackDimension
    {
        [XmlEnum("1D")]
        _1D,

        [XmlEnum("2D")]
        _2D
    }
}
