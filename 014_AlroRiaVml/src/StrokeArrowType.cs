using System.Xml.Serialization;

namespace AlroRia.Vml
{
    /// <summary>
    /// Arrowhead drawn at an end of a line.
    /// </summary>
    public enum StrokeArrowType
    {
        [XmlEnum("none")]
        None,
        [XmlEnum("block")]
        Block,
        [XmlEnum("classic")]
        Classic,
        [XmlEnum("oval")]
        Oval,
        [XmlEnum("diamond")]
        Diamond,
        [XmlEnum("open")]
        Open
    }
}
