using System.Xml.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// The colours a "schemeClr" can name: the mapped names (bg1, tx1 ...), the scheme's own
    /// names (dk1, lt1 ...) and the placeholder colour of a style.
    /// </summary>
    public enum SchemeColorValue
    {
        [XmlEnum("bg1")] Background1,
        [XmlEnum("tx1")] Text1,
        [XmlEnum("bg2")] Background2,
        [XmlEnum("tx2")] Text2,
        [XmlEnum("accent1")] Accent1,
        [XmlEnum("accent2")] Accent2,
        [XmlEnum("accent3")] Accent3,
        [XmlEnum("accent4")] Accent4,
        [XmlEnum("accent5")] Accent5,
        [XmlEnum("accent6")] Accent6,
        [XmlEnum("hlink")] Hyperlink,
        [XmlEnum("folHlink")] FollowedHyperlink,
        [XmlEnum("phClr")] PlaceholderColor,
        [XmlEnum("dk1")] Dark1,
        [XmlEnum("lt1")] Light1,
        [XmlEnum("dk2")] Dark2,
        [XmlEnum("lt2")] Light2
    }
}
