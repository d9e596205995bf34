/*
 * Text capitalisation, mapped by XmlEnum to its XML attribute strings.
 */
using System.Xml.Serialization;

namespace AlroRia.Drawing
{
    public enum TextCapsType
    {
        [XmlEnum("none")] None,
        [XmlEnum("small")] Small,
        [XmlEnum("all")] All
    }
}
