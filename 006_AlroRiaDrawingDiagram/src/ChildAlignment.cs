using System.Xml.Serialization;

namespace AlroRia.Drawing.Diagram
{
    /// <summary>
    /// The relative alignment preference of child nodes.
    /// </summary>
    internal enum ChildAlignment
    {
        /// <summary>
        /// Single-letter codes are matched case-sensitively when read, and T is the zero value.
        /// </summary>
        [XmlEnum("t")]
        T,

        [XmlEnum("b")]
        B,

        [XmlEnum("l")]
        L,

        [XmlEnum("r")]
        R
    }
}
