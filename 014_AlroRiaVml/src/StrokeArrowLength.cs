using System.Xml.Serialization;

namespace AlroRia.Vml
{
    /// <summary>
    /// Length of an arrowhead.
    /// </summary>
    public enum StrokeArrowLength
    {
        [XmlEnum("short")]
        Short,
        [XmlEnum("medium")]
        Medium,
        [XmlEnum("long")]
        Long
    }
}
