/*
 * A [Flags] set of element kinds with one bit per member, so values can be combined with |.
 * XmlSerializer writes a combination as its space-separated XmlEnum names, so Node | Assistant
 * (0x12) becomes node asst.
 */
using System;
using System.Xml.Serialization;

namespace AlroRia.Drawing.Diagram
{
    [Flags]
    internal enum ElementType
    {
        /// <summary>
        /// All is its own bit, 0x200, not the union of the other bits, and no member has the value
        /// 0.
        /// </summary>
        [XmlEnum("all")]
        All = 0x200,

        [XmlEnum("doc")]
        Document = 0x1,

        [XmlEnum("node")]
        Node = 0x2,

        [XmlEnum("norm")]
        Normal = 0x4,

        [XmlEnum("nonNorm")]
        NonNormal = 0x8,

        [XmlEnum("asst")]
        Assistant = 0x10,

        [XmlEnum("nonAsst")]
        NonAssistant = 0x20,

        [XmlEnum("parTrans")]
        ParentTransition = 0x40,

        [XmlEnum("pres")]
        Presentation = 0x80,

        [XmlEnum("sibTrans")]
        SiblingTransition = 0x100
    }
}
