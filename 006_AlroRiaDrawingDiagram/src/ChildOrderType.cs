using System.Xml.Serialization;

namespace AlroRia.Drawing.Diagram
{
    /// <summary>
    /// The order that the child nodes are layed out.
    /// </summary>
    internal enum ChildOrderType
    {
        /// <summary>
        /// Bottom precedes Top, so the zero value is Bottom, written "b".
        /// </summary>
        [XmlEnum("b")]
        Bottom,

        [XmlEnum("t")]
        Top
    }
}
