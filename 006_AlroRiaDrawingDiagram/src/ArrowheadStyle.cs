using System.Xml.Serialization;

namespace AlroRia.Drawing.Diagram
{
    /// <summary>
    /// Only the XmlEnum text reaches the XML, so renaming a member leaves stored files readable.
    /// </summary>
    internal enum ArrowheadStyle
    {
        /// <summary>
        /// Auto
        /// </summary>
        [XmlEnum("auto")]
        Auto,

        /// <summary>
        /// With Arrowhead
        /// </summary>
        [XmlEnum("arr")]
        Arr,

        /// <summary>
        /// No Arrowhead
        /// </summary>
        [XmlEnum("noArr")]
        NoArr
    }
}
