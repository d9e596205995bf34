using System;
using System.Xml.Serialization;

namespace AlroRia.Drawing.Diagram
{
    /// <summary>
    /// Flags: XmlSerializer writes a combined value as its codes separated by spaces, so Child |
    /// Descendant (0x600) becomes "ch des". None is its own bit (0x100000), not zero, so None |
    /// Root sets both, and the zero value matches no member. Self through Root use bits 0x800 down
    /// to 0x01.
    /// </summary>
    [Flags]
    internal enum AxisType
    {
        /// <summary>
        /// Self
        /// </summary>
        [XmlEnum("self")]
        Self = 0x800,

        /// <summary>
        /// Child
        /// </summary>
        [XmlEnum("ch")]
        Child = 0x400,

        /// <summary>
        /// Descendant
        /// </summary>
        [XmlEnum("des")]
        Descendant = 0x200,

        /// <summary>
        /// Descendant or self
        /// </summary>
        [XmlEnum("desOrSelf")]
        DescendantOrSelf = 0x100,

        /// <summary>
        /// Parent
        /// </summary>
        [XmlEnum("par")]
        Parent = 0x80,

        /// <summary>
        /// Ancestor
        /// </summary>
        [XmlEnum("ancst")]
        Ancestor = 0x40,

        /// <summary>
        /// Ancestor or self
        /// </summary>
        [XmlEnum("ancstOrSelf")]
        AncostorOrSelf = 0x20,

        /// <summary>
        /// Following sibling
        /// </summary>
        [XmlEnum("followSib")]
        FollowingSibling = 0x10,

        /// <summary>
        /// preceding sibling
        /// </summary>
        [XmlEnum("precedSib")]
        PrecedingSibling = 0x08,

        /// <summary>
        /// Follow
        /// </summary>
        [XmlEnum("follow")]
        Following = 0x04,

        /// <summary>
        /// Preceding
        /// </summary>
        [XmlEnum("preced")]
        Preceding = 0x02,

        /// <summary>
        /// Root
        /// </summary>
        [XmlEnum("root")]
        Root = 0x01,


        /// <summary>
        /// None
        /// </summary>
        [XmlEnum("none")]
        None = 0x100000,
    }
}
