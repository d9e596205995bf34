/*
 * Color application choices, written as span, cycle or repeat. Span is 0 and so the default.
 */
using System;
using System.Xml.Serialization;

namespace AlroRia.Drawing.Diagram
{
    internal enum ColorApplicationMethod
    {
        [XmlEnum("span")]
        Span,

        [XmlEnum("cycle")]
        Cycle,

        [XmlEnum("repeat")]
        Repeat
    }
}
