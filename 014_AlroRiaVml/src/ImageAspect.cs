using System.Xml.Serialization;

namespace AlroRia.Vml
{
    /// <summary>
    /// How an image fill keeps its aspect ratio within the shape.
    /// </summary>
    public enum ImageAspect
    {
        [XmlEnum("ignore")]
        Ignore,
        [XmlEnum("atMost")]
        AtMost,
        [XmlEnum("atLeast")]
        AtLeast
    }
}
