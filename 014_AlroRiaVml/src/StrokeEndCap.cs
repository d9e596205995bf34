using System.Xml.Serialization;

namespace AlroRia.Vml
{
    /// <summary>
    /// How the ends of a line are drawn.
    /// </summary>
    public enum StrokeEndCap
    {
        [XmlEnum("flat")]
        Flat,
        [XmlEnum("square")]
        Square,
        [XmlEnum("round")]
        Round
    }
}
