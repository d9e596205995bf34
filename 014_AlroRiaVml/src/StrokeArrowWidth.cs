using System.Xml.Serialization;

namespace AlroRia.Vml
{
    /// <summary>
    /// Width of an arrowhead.
    /// </summary>
    public enum StrokeArrowWidth
    {
        [XmlEnum("narrow")]
        Narrow,
        [XmlEnum("medium")]
        Medium,
        [XmlEnum("wide")]
        Wide
    }
}
