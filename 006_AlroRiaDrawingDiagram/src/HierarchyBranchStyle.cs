using System.Xml.Serialization;

namespace AlroRia.Drawing.Diagram
{
    /// <summary>
    /// The direction that the layout hierarchy expands towards.
    /// </summary>
    internal enum HierarchyBranchStyle
    {
        /// <summary>
        /// Left is the zero value, and "l" and "r" also appear in HorizontalAlignment.
        /// </summary>
        [XmlEnum("l")]
        Left,

        [XmlEnum("r")]
        Rright,

        [XmlEnum("hang")]
        Hanging,

        [XmlEnum("std")]
        Standard,

        [XmlEnum("init")]
        Initial
    }
}
