using System.Xml.Serialization;

namespace AlroRia.Vml
{
    /// <summary>
    /// Kind of connection sites of a shape.
    /// </summary>
    public enum ConnectType
    {
        [XmlEnum("none")]
        None,
        [XmlEnum("rect")]
        Rect,
        [XmlEnum("segments")]
        Segments,
        [XmlEnum("custom")]
        Custom
    }
}
