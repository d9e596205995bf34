using System.Xml.Serialization;

namespace AlroRia.Vml.Drawing
{
    /// <summary>
    /// Alignment that an align rule applies (the how attribute).
    /// </summary>
    internal enum HorizontalRuleAlignment
    {
        [XmlEnum("top")]
        Top,
        [XmlEnum("middle")]
        Middle,
        [XmlEnum("bottom")]
        Bottom,
        [XmlEnum("left")]
        Left,
        [XmlEnum("center")]
        Center,
        [XmlEnum("right")]
        Right
    }
}
