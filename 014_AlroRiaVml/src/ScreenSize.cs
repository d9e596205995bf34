using System.Xml.Serialization;

namespace AlroRia.Vml
{
    /// <summary>
    /// Screen size, in pixels, that a page background targets.
    /// </summary>
    public enum ScreenSize
    {
        [XmlEnum("544,376")]
        Size544x376,
        [XmlEnum("640,480")]
        Size640x480,
        [XmlEnum("720,512")]
        Size720x512,
        [XmlEnum("800,600")]
        Size800x600,
        [XmlEnum("1024,768")]
        Size1024x768,
        [XmlEnum("1152,862")]
        Size1152x862
    }
}
